/*
 * Represents a named point of interest as a track point built from a coordinate alone, and
 * getLocation hands back the point itself as its coordinate.
 */
using pelvabex.location;
using pelvabex.track;
using shared.valderen.location;
using shared.valderen.track;

namespace pelvabex.db.sql
{
    public class SqlPoi : TrackPoint
    {
        public string mId;
        public string mName;

        public SqlPoi(string name, Coordinate location)
            : base(location, null, null)
        {
            mName = name;
        }

        public virtual Coordinate getLocation()
        {
            return this;
        }
    }
}
