/*
 * Carries the application to interactions; NavBrowserInteractions builds a fresh instance for
 * every init and uninit pass.
 */
using pelvabex.map;
using pelvabex.apps.common;

namespace pelvabex.apps.navBrowser.interactions.core {
    public class InteractionContext : java.lang.ObjectJava {
        public IApplication application;

        public InteractionContext(IApplication application)
            : base() {
            this.application = application;
        }

        public virtual IApplication getApplication() {
            return this.application;
        }
    }
}
