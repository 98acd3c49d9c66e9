/*
 * Stores, deletes and looks up points of interest in a "poi" table, kept in a database file under
 * the application's "db" directory. The constructor opens or creates that database once, and each
 * method then sends SQL strings through the shared mDatabase. Area lookups turn a center and
 * radius into a latitude/longitude box, widen it by a fixed margin and filter rows by range, while
 * name lookups use LIKE. Query methods return the raw result set, whose rows
 * createPoifromResultSet turns back into SqlPoi objects.
 */
using System;
using java.lang;
using valderen.sql;
using pelvabex.apps.common;
using pelvabex.db.sql;
using pelvabex.location;
using pelvabex.util;
using shared.valderen.location;
using shared.valderen.sql;
using shared.valderen.util;

namespace pelvabex.db.sql
{
    public class SqlPoiAccess : ObjectJava {
        public static string CreatePoiDb = "CREATE TABLE poi (id varchar(30),quelle varchar(10),name varchar(512),description varchar(4096),category varchar(64), countrycode varchar(10), latitude double, longitude double,altitude double,imagecount int,url varchar(1024))";

        public const string TableName = "poi";

        /// <summary>
        /// The order of these fields fixes the column indices below, so changing one means changing
        /// the other.
        /// </summary>
        public static string SelectFieldNames = "name, latitude, longitude, altitude";

        /// <summary>
        /// Zero-based indices into rows returned by the select queries, matching the order in
        /// SelectFieldNames.
        /// </summary>
        public static int ColumnName = 0;

        public static int ColumnLatitude = 1;

        public static int ColumnLongitude = 2;

        public static int ColumnAltitude = 3;

        public Database mDatabase;

        public string DeleteSql = "DELETE FROM poi WHERE id=";

        public SqlPoiAccess() {
            // getDbFile is virtual, so a subclass can change which file is opened here.
            mDatabase = Database.openOrCreate(getDbFile(), true);
        }

        public virtual void storePoi(SqlPoi poi) {
            double lat = poi.getLatitude();
            double lon = poi.getLongitude();

            // Besides the coordinates, each row gets five cluster addresses, computed for levels 0
            // through 4 from the same latitude and longitude.
            mDatabase.executeSql(SqlHelper.createSqlInsertString(TableName, new object[] { "id" , poi.mId, 
                                                                            "name", poi.mName, 
                                                                            "latitude", new DoubleJava(lat), 
                                                                            "longitude", new DoubleJava(lon), 
                                                                            "altitude", new DoubleJava(poi.getAltitude()), 
                                                                            "address0", new Long(ClusterAddressCalculator.calculateClusterAddress(0, lat, lon)), 
                                                                            "address1", new Long(ClusterAddressCalculator.calculateClusterAddress(1, lat, lon)), 
                                                                            "address2", new Long(ClusterAddressCalculator.calculateClusterAddress(2, lat, lon)), 
                                                                            "address3", new Long(ClusterAddressCalculator.calculateClusterAddress(3, lat, lon)), 
                                                                            "address4", new Long(ClusterAddressCalculator.calculateClusterAddress(4, lat, lon))
                                                                            }));
        }


        public virtual void deletePoi(SqlPoi poi) {
            var id = poi.mId;
            // The delete is keyed on id alone, so a POI without an id cannot name a row.
            if (id == null) {
                throw new System.Exception("Pois mit Id=null können nicht gelöscht werden!");
            }
            // Doubling single quotes keeps an id that contains a quote inside the SQL string
            // literal.
            mDatabase.executeSql(DeleteSql + "'" + id.Replace("'", "''") + "'");
        }

        public virtual IResultSet getPoisUmkreis(Coordinate center, double umkreis_km, int limit) {

            // KM when moving by 0.009259 of in any direction (nord-sued-ost-west):
            double one_klm_moved = 0.009259259258;

            // Center point:
            double latitude = center.getLatitude();
            double longitude = center.getLongitude();

            // The radius is turned into degrees with the same factor for latitude and longitude.
            // For example, a center at latitude 48 with 10 km gives 10 × 0.009259 ≈ 0.0926, so
            // latitudes 47.9074 to 48.0926.
            double LeftBreitenPoint = latitude - umkreis_km * one_klm_moved;
            double LeftLangenPoint = longitude - umkreis_km * one_klm_moved;
            double RightBreitenPoint = latitude + umkreis_km * one_klm_moved;
            double RightLangengPoint = longitude + umkreis_km * one_klm_moved;

            // Top-left gets the larger latitude and the smaller longitude, and bottom-right the
            // opposite, which is how getPoisByBoundingBox reads its two corners.
            return getPoisByBoundingBox(new Coordinate(RightBreitenPoint, LeftLangenPoint, 0f), new Coordinate(LeftBreitenPoint, RightLangengPoint, 0f), limit);
        }

        public virtual IResultSet getPoisByBoundingBox(Coordinate tl, Coordinate br, int limit) {
            // Each edge is pushed out by another 0.010 degrees, so the 48 ± 0.0926 example queries
            // latitudes 47.8974 to 48.1026.
            double one_klm_moved = 0.010;

            double BreitensinkenPixel = br.getLatitude() - one_klm_moved;
            double LangenLinksPixel = tl.getLongitude() - one_klm_moved;
            double BreitengebenPixel = tl.getLatitude() + one_klm_moved;
            double LangenRechtsPixel = br.getLongitude() + one_klm_moved;

            StringBuffer sql = new StringBuffer();
            sql.append("SELECT ").append(SelectFieldNames).append(" FROM ").append(TableName);
            // Rows are filtered only by these four range tests, and no distance check narrows the
            // square down to a circle.
            sql.append(" WHERE ").append("latitude  >= ").append(BreitensinkenPixel);
            sql.append(" AND ").append("longitude >= ").append(LangenLinksPixel);
            sql.append(" AND ").append("latitude  <= ").append(BreitengebenPixel);
            sql.append(" AND ").append("longitude <= ").append(LangenRechtsPixel);

            return mDatabase.sqlQuery(sql.ToString());
        }

        public virtual bool getPois(int clusterLevel, Coordinate centerLocation, double distance, VectorNS wayPoints) {
            return false;
        }

        public virtual IResultSet getPoisByName(string poiName, bool infind, int limit) {
            if (infind) {
                // Only a leading wildcard is added, so with infind set the pattern matches names
                // ending in poiName. Without it, LIKE needs the whole name unless the caller
                // passes % or _ itself.
                poiName = "%" + poiName;
            }
            if (poiName != null) {
                poiName = poiName.Replace("'", "''");
            }
            return mDatabase.sqlQuery("SELECT " + SelectFieldNames + " FROM " + TableName + " WHERE " + "name" + " LIKE '" + poiName + "'");
        }

        public virtual SqlPoi createPoifromResultSet(IResultSet rs) {
            // Reads by the column indices above, so the result set must come from a query that
            // selects SelectFieldNames. Altitude is narrowed to float.
            return new SqlPoi(rs.getString(ColumnName), new Coordinate(rs.getDouble(ColumnLatitude), rs.getDouble(ColumnLongitude), (float) rs.getDouble(ColumnAltitude)));
        }

        public virtual string getDbFile() {
            // The database file is "poi.db" inside the application's "db" directory.
            string dbDir = Application.getInstance().getDirectory("db");
            return StringHelper.combinePath(dbDir, "poi.db");
        }
    }
}
