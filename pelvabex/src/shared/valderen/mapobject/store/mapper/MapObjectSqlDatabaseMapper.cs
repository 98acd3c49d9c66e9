/*
 * Holds the shared base for versioned SQL mappers of map objects. It reads the stored scheme
 * version from tDbSchemeMetaInfo, caches it and compares it with the latest version this code
 * knows, which is 2. When the stored version is older, updateScheme gets a mapper for the old
 * version from getDatabaseMapper and reads every object through it. It then rebuilds the tables
 * through this instance's initDataStructure and writes the objects back through
 * saveOrUpdateMapObject, all inside one transaction.
 */
using System;

namespace shared.valderen.mapobject.store.mapper {

	public abstract class MapObjectSqlDatabaseMapper : java.lang.ObjectJava {

		/// <summary>
		/// mCurrentSchemeVersion stays -1 until a version has been read, so getSchemeVersion
		/// queries again on each call while it is negative; mLatestSchemeVersion is the version an
		/// upgrade targets.
		/// </summary>
		public int mCurrentSchemeVersion, mLatestSchemeVersion;
		public shared.valderen.sql.IDatabase mDatabase;

		public abstract shared.valderen.util.VectorNS<Poi> getAllMapObjects(IMapObjectStore mapObjectStore);

		protected MapObjectSqlDatabaseMapper(shared.valderen.sql.IDatabase database) : base () {
			mLatestSchemeVersion = 2;
			mDatabase = database;
			mCurrentSchemeVersion = -1;
		}

		public virtual int getSchemeVersion() {
			// A cached non-negative version is returned without a query; a closed database skips
			// the query and leaves -1.
			if (mCurrentSchemeVersion < 0 && isDbOpen()) {
				string query = "SELECT DbSchemeVersion FROM tDbSchemeMetaInfo";
				shared.valderen.sql.IResultSet resultSet = null;
				try {
					resultSet = mDatabase.executeQuery(query);
					if (resultSet.moveNext()) {
						// Only the first row counts, and column 1 is shifted by the database's
						// index offset.
						mCurrentSchemeVersion = resultSet.getInt(1 + mDatabase.getTableIndexOffset());
					}
				} catch (System.Exception e) {
					System.ExceptionEx.printStackTrace(e);
				} finally {
					if (resultSet != null) {
						try {
							resultSet.close();
						} catch (System.Exception) {
						}
					}
				}
			}
			return mCurrentSchemeVersion;
		}

		public virtual bool updateSchemeRequired() {
			// A version that could not be read stays -1, which is below 2, so a closed or
			// unreadable database still reports that an update is needed; updateScheme then gets
			// no mapper for -1 and stops.
			return getSchemeVersion() < mLatestSchemeVersion;
		}

		public virtual void updateScheme(bool poisVisibleOnAllClusterLevels, bool importClusters, IMapObjectProcessor preUpdateFilter) {
			if (updateSchemeRequired()) {
				// Example: a stored version of 1 yields a V1 mapper over the same database, which
				// reads the old point table layout.
				MapObjectSqlDatabaseMapper oldMapper = getDatabaseMapper(getSchemeVersion());
				if (oldMapper == null) {
					System.SystemJava.@out2.println(mDatabase.getDbFilename() + " unknown scheme version, not upgrading");
					return;
				}
				// read all points of old database
				// insert points into the store of the new database mapper
				System.SystemJava.@out2.println(mDatabase.getDbFilename() + " upgrading scheme...");
				try {
					// The read, the table rebuild and every write share one transaction. If an
					// exception occurs, the transaction is ended without being committed and the
					// exception is passed on to the caller.
					this.beginTransaction();
					System.SystemJava.@out2.println(mDatabase.getDbFilename() + " reading pois...");
					shared.valderen.util.VectorNS<Poi> oldObjects = oldMapper.getAllMapObjects(null);
					System.SystemJava.@out2.println(mDatabase.getDbFilename() + " creating data structure...");
					initDataStructure(true);
					System.SystemJava.@out2.println(mDatabase.getDbFilename() + " writing pois...");
					foreach (Poi temp in oldObjects) {
						// The optional filter may replace each object, and its result is cast back
						// to Poi.
						Poi mapObject = (preUpdateFilter != null) ? (Poi) preUpdateFilter.processMapObject(temp): temp;
						// With importClusters false, only plain POIs are carried over and cluster
						// objects are dropped.
						if (importClusters || (mapObject.getType() == MapObject.MetaType.POI)) {
							if (poisVisibleOnAllClusterLevels) {
								// The bound is inclusive, so every level from 0 up to the maximum
								// gets an index computed from the object's own coordinate.
								for (int i = 0; i <= shared.valderen.location.ClusterAddressCalculator.getMaxClusterLevel(); ++i) {
									mapObject.updateClusterIndexForLevelWithPosition (i, mapObject.getPosition ().getCoordinate ());
								}
							}
							else {
								// Otherwise the object is placed only on level 0 and hidden from
								// level 1 upward.
								mapObject.updateClusterIndexForLevelWithPosition (0, mapObject.getPosition ().getCoordinate ());
								mapObject.hideMapObjectFromClusterLevelAndAbove (1);
							}
							// Parent links are cleared so that no imported object refers to a
							// cluster from the old data.
							mapObject.setParentId(null);
							// forceWrite is passed as true, since the V1 reader marks each object
							// as clean and already stored.
							saveOrUpdateMapObject(mapObject, null, true);
						}
					}
					endTransaction();
				} catch (System.Exception e) {
					System.ExceptionEx.printStackTrace(e);
					try {
						mDatabase.endTransaction(false);
					} catch (System.Exception) {
					}
					throw;
				}
			}
		}

		public virtual void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool forceWrite) {
		}

		public virtual void initDataStructure(bool reInit) {
		}

		/// <summary>
		/// Returns null for any version other than 1 or 2, and also when constructing the mapper
		/// throws; updateScheme treats null as an unknown scheme.
		/// </summary>
		public virtual MapObjectSqlDatabaseMapper getDatabaseMapper(int version) {
			MapObjectSqlDatabaseMapper databaseMapper = null;
			try {
				if (version == 1) {
					databaseMapper = new MapObjectSqlDatabaseMapperV1(mDatabase);
				} else if (version == 2) {
					databaseMapper = new MapObjectSqlDatabaseMapperV2(mDatabase);
				}
			} catch (System.Exception e) {
				System.ExceptionEx.printStackTrace(e);
			}
			return databaseMapper;
		}

		/// <summary>
		/// Returns false when there is no database or when asking it throws.
		/// </summary>
		public virtual bool isDbOpen() {
			bool result = false;
			try {
				result = (mDatabase != null) && mDatabase.isOpen();
			} catch (System.Exception) {
			}
			return result;
		}

		/// <summary>
		/// A failure to start the transaction is swallowed, so the caller goes on without one.
		/// </summary>
		public virtual void beginTransaction() {
			if (mDatabase != null) {
				try {
					mDatabase.beginTransaction();
				} catch (System.Exception) {
				}
			}
		}

		/// <summary>
		/// Passes true, the counterpart of the false that updateScheme uses to abandon a failed
		/// upgrade; errors here are swallowed and never reach updateScheme.
		/// </summary>
		public virtual void endTransaction() {
			if (mDatabase != null) {
				try {
					mDatabase.endTransaction(true);
				} catch (System.Exception) {
				}
			}
		}

		public class DbScheme : java.lang.ObjectJava {

			public class tDbSchemeMetaInfo : java.lang.ObjectJava {
				public const string tableName = "tDbSchemeMetaInfo";
				public static string[] columnNames = new string[] { "DbSchemeVersion" };
				public static string[] columnTypes = new string[] { "REAL" };
				public const string dbSchemeVersionName = "DbSchemeVersion";
				public const string dbSchemeVersionType = "REAL";
			}

			public class tPointIndex : java.lang.ObjectJava {
				public const string tableName = "tPointIndex";
			}
		}
	}
}
