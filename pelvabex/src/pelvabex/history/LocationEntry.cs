/*
 * A history entry holding a name and a coordinate. Replaying it moves the map to the coordinate,
 * then reports back to the owning manager, which may move the entry to the front. It serializes as
 * token;coordinate;name, which deserializeFromString reads back by position.
 */
using System;
using System.Text;

using shared.valderen.location;
using pelvabex.apps.common;
using pelvabex.location;

namespace pelvabex.history {
    public class LocationEntry : HistoryEntryBase {
        public string mName;
        public Coordinate mCoordinate;
        public LocationEntry(string name, Coordinate coord) {
            mName = name;
            mCoordinate = coord;
        }
        public override void replay() {
            Application.getInstance().getMap().setLocationWithReason(SetLocationReason.GotoWaypoint, mCoordinate);
            // The callback runs after the map has moved. With no parent set, only the map moves.
            if (parent != null) {
                parent.replay(this);
            }
        }
        public override string getName() {
            return mName;
        }
        public virtual Coordinate getLocation() {
            return mCoordinate;
        }
        public override string serializeToString() {
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            sb.append(HistoryManager.TOKEN_LOCATION).append(";");
            sb.append(CoordinateUtil.ToString(3, mCoordinate)).append(";");
            sb.append(mName);
            return sb.ToString();
        }
        /// <summary>
        /// Two entries are equal only with the same name and exactly the same latitude and
        /// longitude. hashCode uses the name alone, which equal entries always share.
        /// </summary>
        public override bool Equals(object other) {
            if (other is LocationEntry) {
                LocationEntry entry = (LocationEntry)other;
                if (!mName.Equals(entry.mName)) {
                    return false;
                }
                if (mCoordinate.getLatitude() != entry.getLocation().getLatitude()) {
                    return false;
                }
                return mCoordinate.getLongitude() == entry.getLocation().getLongitude();
            }
            return false;
        }
        public override int hashCode() {
            return System.ObjectEx.hashCode(mName);
        }
        public override int GetHashCode() {
            return hashCode();
        }
    }
}
