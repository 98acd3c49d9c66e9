/*
 * Declares location categories and a location record that exposes its coordinate, name,
 * description, link, country and category.
 */
using System;

namespace dradevex
{
    public enum LocationType : int
    {
        /// <summary>
        /// Undefined is zero, the default value of an unset LocationType.
        /// </summary>
        Undefined = 0,
        City = 1,
        Hill = 2,
        See = 3,
        Mountain = 4,
        SpotHuette = 5,
        Forrest = 6,
        ParkRegion = 7,
        Restaurant = 8,
        InterstingPoint = 9,
        Parking = 10,
    }

    /// <summary>
    /// Location records extend the database record type, so a record enumeration can return them.
    /// </summary>
    public interface INamedLocation:IBptreeDatabaseRecord
    {
        Coordinate getCoordinate();
        String getName();
        String getDescription();
        String getInfoUrl();
        String getCountryCode();
        LocationType getLocationType();
    }
}
