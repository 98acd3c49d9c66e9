using shared.valderen.mapobject;
using valderen.mapobject.importer;
using shared.valderen.location;

namespace shared.valderen.nav {
    /// <summary>
    /// One navigation instruction with its text, type and position data.
    /// </summary>
    public interface INavCommand {

        /** poi, like street corners or station poi's, etc
        * @return null - if we have no nav-point
        */
        Poi getPoi();

        /// <summary>
        /// Instruction text shown to the user.
        /// </summary>
        string getText();

        NavCommandType getNavCommandType();

        /** @return the filename of the info Image (of the annotation in use) or null*/
        string getInfoImagePath();

        /// <summary>
        /// How close pos is to this instruction.
        /// </summary>
        NavProximityInfo getProximity(Coordinate pos);
    }
}
