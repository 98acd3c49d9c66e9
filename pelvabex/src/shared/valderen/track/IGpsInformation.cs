/*
 * Location extended with GPS quality, flags for new GPRMC and GPGGA data, and cloning.
 */
using shared.valderen.location;
using java.lang;

namespace shared.valderen.track {
    public interface IGpsInformation : ILocation {
        int getQuality();

        bool isNewGpRmc();

        bool isNewGpGga();

        IGpsInformation cloneGpsInformation();
    }
}
