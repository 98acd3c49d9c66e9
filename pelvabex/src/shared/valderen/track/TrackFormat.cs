/*
 * Track storage formats with fixed values 1 to 3: binary, string and GPX.
 */
namespace shared.valderen.track {
    public enum TrackFormat {
        FORMAT_BINARY = 1,
        FORMAT_STRING = 2,
        FORMAT_GPX = 3
    }
}
