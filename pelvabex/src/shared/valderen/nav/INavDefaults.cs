/*
 * Navigation defaults: an init call and the show-nav-point distance.
 */
using shared.valderen.nav.impl;

namespace shared.valderen.nav {
    public interface INavDefaults {

        AlgorithmicDistance getShowNavPointDistance();

        void init();
    }
}
