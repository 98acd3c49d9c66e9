/*
 * One stored record: a string key, a Coordinate, an int category, an image name and a Poi.
 */
using shared.valderen.location;
using shared.valderen.mapobject;

namespace pelvabex.db {
    public interface FileRecord {
        string getKey();

        Coordinate getCoordinate();

        int getCategory();

        string getImageName();

        Poi getPoi();
    }
}
