using shared.valderen.util;
using java.lang;

namespace shared.valderen.location {
    /// <summary>
    /// One position fix; besides the coordinate it may carry altitude, precision, course, speed and
    /// quality data.
    /// </summary>
    public interface ILocation {

        /// <summary>
        /// Integer wrapper so that null can stand for no barometric altitude.
        /// </summary>
        Integer getBaroAltitude();

        Coordinate getLocation();

        long getTimeStamp();

        /** horizontal precision in meter */
        float getPrecision();

        /** vertical precision in meters */
        float getPrecisionVertical();

        /**
        * will return true, iff all fields are set (there are also non-location-infos
        * like activity, sensor values, pressure , which may be set on incomplete
        * knowledge of other location-fields.
        * @return
        */
        bool isComplete();

        /** true, if there is a valid coordinate set */
        bool hasLocation();

        /// <summary>
        /// Course is only meaningful when hasLocation is true.
        /// </summary>
        float getCourse();

        /// <summary>
        /// Speed is only meaningful when hasLocation is true.
        /// </summary>
        float getSpeed();

        /// <summary>
        /// Quality level of the fix, separate from the horizontal and vertical precision values.
        /// </summary>
        int getQualityLevel();

        int getSatelliteCount();

        /** int-id of localization method , see {@link valderen.nav.GPSLocation.Method} */
        int getLocationMethod();

        /// <summary>
        /// Descriptive data that comes with this fix.
        /// </summary>
        LocationDescription getDescription();
    }
}
