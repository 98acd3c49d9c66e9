/*
 * Record pairing a string key with raw value bytes and an optional info URL. getCoordinate parses
 * the bytes again on every call, while category, image name and Poi are fixed values for every
 * instance.
 */
using System;
namespace pelvabex.db {
    using java.lang;
    using shared.valderen.lang;
    using shared.valderen.location;
    using shared.valderen.mapobject;
    using shared.valderen.mapobject.importer;
    using shared.valderen.util;

    public class FileRecordImpl:ObjectJava, FileRecord {
        public FileRecordImpl(string key, byte[] value)
            : this(key, value, null) {
        }

        public FileRecordImpl(string key, byte[] value, string infoUrl) {
            this.value = value;
            this.key = key;
            this.infoUrl = infoUrl;
        }

        public virtual string getKey() {
            return key;
        }

        public virtual Coordinate getCoordinate() {
            return parsCoord(value);
        }

        public virtual string getInfoUrl() {
            return infoUrl;
        }

        public virtual int getCategory() {
            return OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory();
        }

        /// <summary>
        /// Reads the bytes as text split on '(', ';' and ')', taking the first token as latitude
        /// and the second as longitude, so "(48.1;11.5)" gives 48.1 and 11.5. A missing token
        /// leaves -1, and a parse failure is logged and leaves that value and any later one at -1,
        /// so a Coordinate is still built.
        /// </summary>
        public virtual Coordinate parsCoord(byte[] c) {
            StringTokenizer t = new StringTokenizer(StringJava.createString(c), "(;)");
            double lat = -1;
            double ln = -1;
            try {
                lat = (t.hasMoreTokens()) ? DoubleJava.parseDouble(t.nextToken()) : -1;
                ln = (t.hasMoreTokens()) ? DoubleJava.parseDouble(t.nextToken()) : -1;
            } catch (Exception e) {
                Log.logErrorNoUi("Location DB Error " + e);
            }
            // Either part still at -1 is logged without a UI message, and the coordinate is
            // returned regardless.
            if (lat == -1 || ln == -1) {
                Log.logErrorNoUi("Location DB Error");
            }
            return new Coordinate(lat, ln, -1f);
        }

        public virtual string getImageName() {
            return "poi_wp.svg";
        }

        public virtual Poi getPoi() {
            return null;
        }

        public byte[] value;
        public string key;
        public string infoUrl;
    }
}
