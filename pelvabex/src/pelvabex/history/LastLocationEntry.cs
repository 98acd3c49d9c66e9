/*
 * A location entry that serializes under its own token in the same coordinate;name layout, so it
 * loads back as LastLocationEntry. It counts as equal to any location entry with the same name,
 * whatever the coordinates. It hashes by name and uses 1 for a null name.
 */
using System;

using shared.valderen.location;
using pelvabex.location;

namespace pelvabex.history {
    public class LastLocationEntry : LocationEntry {
        public LastLocationEntry(string name, Coordinate coord) : base(name, coord) {
        }
        public override string serializeToString() {
            return "LastLocationEntry;" + CoordinateUtil.ToString(3, mCoordinate) + ";" + mName;
        }
        public override bool Equals(object other) {
            if (other is LocationEntry) {
                LocationEntry entry = (LocationEntry)other;
                return mName.Equals(entry.mName);
            }
            return false;
        }
        public override int hashCode() {
            if (mName == null) {
                return 1;
            }
            return System.ObjectEx.hashCode(mName);
        }
        public override int GetHashCode() {
            return hashCode();
        }
    }
}
