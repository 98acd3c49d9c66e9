using System;
using shared.valderen.util;

namespace shared.valderen.location {
    /// <summary>
    /// Converts pixel positions to map coordinates.
    /// </summary>
    public interface ICoordinateConverter {

        /** Convert from unit Pixel to  decimal degrees of the map
        * @param x swing-view of the osm-zoomlevel 0 (a.k.a "full World")
        */
        double[] convertCoordinate(double x, double y);
    }
}
