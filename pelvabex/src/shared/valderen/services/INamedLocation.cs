using shared.valderen.location;

namespace shared.valderen.services {
    /// <summary>
    /// A place returned by geocoding.
    /// </summary>
    public interface INamedLocation {

        Coordinate getLocation();

        /** a name for the location provided by the service, might return null */
        string getName();

        /**
        * a link to own details-page of the registry
        */
        string getInfoUrl();

        /** a common category of the location, provided by the service, might return null*/
        string getCategory();
       
        /**
        * a description, like an address, might return null
        * @return
        */
        string getDescription();
    }
}
