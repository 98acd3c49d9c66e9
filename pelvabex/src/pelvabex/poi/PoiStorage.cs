/*
 * Keeps POIs in a SQL map-object store, one storage per database file: the user's own writable
 * database plus any other .db files in the base folder, which are opened read-only. getPois hands
 * a bounding box, categories and cluster level to the store's reader and keeps the named or
 * navigable POIs that lie inside the box. getRecords runs a key search around the current map
 * location and wraps the hits in an enumeration of file records. Writes, deletions and clustering
 * lock on the instance, and removePoi marks the storage changed so the base class asks for a
 * reload.
 */
namespace pelvabex.poi
{
	using System;
	using shared.valderen.lang;
	using shared.valderen.location;
	using shared.valderen.mapobject;
	using shared.valderen.util;
	using shared.valderen.mapobject.store;
	using shared.valderen.mapobject.importer;
	using shared.valderen.io;
	using valderen.sql;
	using pelvabex.apps.common;
	using pelvabex.db;
using pelvabex.io;
using valderen.mapobject;
	
	////////////////////////////////////////////////////////////////////////////////
	public class PoiStorage : PoiStorageBase
	{
		/// <summary>
		/// File name of the user's own database; any other .db file is treated as an additional
		/// read-only source.
		/// </summary>
		public static String UserPoiDbName = "storage.db";
		public static bool ReadOnly = true;
		
		public bool mReadOnly;
		public SqlMapObjectStore mSqlStorage;
		
		public PoiStorage(string baseFolder)
			: this(false, StringTable.mMyWaypoints, baseFolder, UserPoiDbName)
		{
		}
		
		public PoiStorage(bool readOnly, string displayName, string baseFolder, string dbName)
			: base(displayName)
		{
			// The first six characters of the combined path are dropped before opening, so a
			// combined path shorter than six characters throws ArgumentOutOfRangeException.
			mSqlStorage = new SqlMapObjectStore(Database.openOrCreate(FileIo.combinePath(baseFolder, dbName).Substring(6), true));
			// Clustering is on for every database except the user's own one.
			mSqlStorage.setClusteringEnabled(!(UserPoiDbName.Equals(dbName)));
			mReadOnly = readOnly;
		}
		
		////////////////////////////////////////////////////////////////////////////////
		public virtual void close()
		{
			if (mSqlStorage != null)
			{
				mSqlStorage.close();
			}
		}
		
		////////////////////////////////////////////////////////////////////////////////
		public static VectorNS<PoiStorage> getAdditionalPoisStorages(String basefolder)
		{
			VectorNS<PoiStorage> storages = new VectorNS<PoiStorage>();
			
			FileList list = new FileList(3, new String[] { basefolder });
			int fileCount = list.getFileCount();
			for (int fileIndex = 0; fileIndex < fileCount; fileIndex++)
			{
				String fileName = list.getFile(fileIndex).getFileName();
				// Picks every .db file except the user database; each is opened read-only with its
				// file name as display name, and a file that fails to open is logged and skipped
				// so the others still load.
				if (StringEx.endsWith(fileName, ".db") && !fileName.Equals(UserPoiDbName))
				{
					try
					{
						storages.addElement(new PoiStorage(ReadOnly, fileName, basefolder, fileName));
					}
					catch (Exception)
					{
						Log.logErrorNoUi("Opening DB \"" + fileName + "\" failed!");
					}
				}
			}
			
			return storages;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual bool removePoi(Poi poi)
		{
			lock(this)
			{
				// Marked changed before any check, so even a refused removal makes requiresReload
				// return true.
				setChanged(true);
				
				// A cluster is deleted only when each child is already stored; one unstored child
				// makes the method return false with nothing deleted, and a cluster with no
				// children is deleted at once.
				if (poi is PoiCluster)
				{
					PoiCluster poiCluster = (PoiCluster) poi;
					VectorNS<Poi> childs = poiCluster.getChildPois(poiCluster.getChildCount());
					for (int i = 0; i < childs.size(); i++)
					{
						if (!childs.elementAt(i).isAlreadyStoredInDatabase())
						{
							return false;
						}
					}
					
					mSqlStorage.deleteMapObject(poi);
					return true;
				}
				
				// A single POI that was never stored has nothing to delete, so false is returned.
				if (poi.isAlreadyStoredInDatabase())
				{
					mSqlStorage.deleteMapObject(poi);
					return true;
				}
				
				return false;
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual bool requestUpdateSchema()
		{
			// Returns true whenever an update was required, even if the update threw; the
			// exception is only logged.
			if (mSqlStorage.updateSchemeRequired())
			{
				try
				{
					Log.logInfo("Before update schema", 0);
					mSqlStorage.updateScheme(new PoiUpdateFilter());
					Log.logInfo("After update schema", 0);
				}
				catch (Exception e)
				{
					Log.logErrorNoUi("requestUpdateSchema " + e.Message, e);
				}
				return true;
			}
			return false;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual void storePoi(Poi poi)
		{
			lock(this)
			{
				mSqlStorage.getMapObjectWriter().saveOrUpdateMapObject(poi);
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual void clusterPois()
		{
			lock(this)
			{
				try
				{
					long t = System.SystemJava.currentTimeMillis();
					Log.println("*** Begin Cluster Pois ***");
					mSqlStorage.performClustering();
					Log.println("*** End Cluster Pois ***, duration: " + (System.SystemJava.currentTimeMillis() - t));
				}
				catch (Exception e)
				{
					Log.logErrorNoUi("Clustering", e);
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public class PoiUpdateFilter : IMapObjectProcessor
		{
			private void  initMembers()
			{
				mWaypointCategory = OsmCategories.getInstance().GENERAL_WAYPOINT.getCategory();
				mMinimalCategory = OsmCategories.getInstance().getMinimalPoiCategory();
			}
			
			public int mWaypointCategory;
			public int mMinimalCategory;
			
			/// <summary>
			/// Remaps any category below the minimal POI category to the general waypoint category,
			/// e.g. with a minimal category of 100 a category of 5 becomes the waypoint category;
			/// all other objects pass through unchanged.
			/// </summary>
			public virtual MapObject processMapObject(MapObject mapObject)
			{
				if (mapObject.getCategory() < mMinimalCategory)
				{
					mapObject.setCategory(mWaypointCategory);
				}
				
				return mapObject;
			}

			public PoiUpdateFilter()
			{
				initMembers();
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public override void getPois(BoundingBox boundingBox, VectorNS<java.lang.Integer> categories, int clusterLevel, PoiCollection wayPoints)
		{
			lock(this)
			{
				// Clears the flag removePoi set, because this read reflects the current database.
				setChanged(false);
				
				IApplication app = Application.getInstance();
				// Without an application or a map, nothing is added.
				if (app != null && app.getMap() != null)
				{
					IMapObjectReader reader = null;
					try
					{
						// A reader that cannot be obtained is logged, and the call then adds
						// nothing.
						reader = mSqlStorage.getMapObjectReader();
					}
					catch(Exception e)
					{
						Log.println(ExceptionEx.getMessage(e));
					}
					if (reader != null)
					{
						VectorNS<MapObject> pois = reader.getMapObjects(clusterLevel, boundingBox, categories);
						for (int i = 0; i < pois.size(); i++)
						{
							Poi poi = (Poi) pois.elementAt(i);
							// Skips objects with neither a name nor a navigation command, and
							// objects outside the box, then tags each kept POI with this storage's
							// read-only state.
							if (StringEx.Length(poi.getName()) > 0 || poi.getNavCommand() != null)
							{
								if (boundingBox.containsLocation(poi.getPosition().getCoordinate()))
								{
									poi.setReadOnly(mReadOnly);
									wayPoints.addPoi(poi);
								}
							}
						}
					}
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public class MapObjectFileRecord : FileRecord
		{
			public MapObject mapObject;
			
			public MapObjectFileRecord(MapObject mapObject)
			{
				this.mapObject = mapObject;
			}

			public virtual System.String getKey()
			{
				return mapObject.getResolvedName();
			}

			public virtual Coordinate getCoordinate()
			{
				// Casts to Poi, so a record holding another MapObject kind throws
				// InvalidCastException here, whereas getPoi returns null for it.
				return ((Poi) mapObject).getPosition().getCoordinate();
			}

			public virtual int getCategory()
			{
				return mapObject.getCategory();
			}

			public virtual System.String getImageName()
			{
				String iconName = mapObject.getIconName();
				if (iconName != null)
				{
					return iconName;
				}
				// Fallback icon used when the object names none.
				return "wp.svg";
			}

			public virtual Poi getPoi()
			{
				if (mapObject is Poi)
				{
					return (Poi) mapObject;
				}
				return null;
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public class MapObjectEnumeration : FileRecordEnumeration
		{
			private void  initMembers()
			{
				// curPos starts before the first element; getNextRecord advances first and then
				// reads.
				curPos = - 1;
			}
			
			public VectorNS<MapObject> mapObjects;
			public int curPos;

			public MapObjectEnumeration(VectorNS<MapObject> mapObjects)
			{
				initMembers();
				this.mapObjects = mapObjects;
			}

			public virtual bool hasNextElement()
			{
				// Example with two objects: true at -1, true after reading index 0, false after
				// reading index 1.
				return mapObjects.size() > curPos + 1;
			}

			public virtual FileRecord getNextRecord()
			{
				// curPos keeps growing past the end, so after a null result getPreviousRecord
				// returns the last element.
				curPos++;
				if (curPos < mapObjects.size())
				{
					return new MapObjectFileRecord(mapObjects.elementAt(curPos));
				}
				return null;
			}

			public virtual bool hasPreviousElement()
			{
				return curPos > 0;
			}

			public virtual FileRecord getPreviousRecord()
			{
				// Moves only when curPos > 0: after reading index 1 it returns index 0, but at
				// index 0 it returns null and stays.
				if (curPos > 0)
				{
					curPos--;
					return new MapObjectFileRecord(mapObjects.elementAt(curPos));
				}
				return null;
			}
		}

		public override FileRecordEnumeration getRecords(String key)
		{
			// Needs an application with a map, because the key search is made relative to the
			// current map centre; each POI hit then gets this storage's read-only state.
			Coordinate center = Application.getInstance().getMap().getLocation();
			VectorNS<MapObject> mapObjects = mSqlStorage.getMapObjectReader().getMapObjects(key, center, 0);
			foreach (MapObject mapObj in mapObjects)
			{
				if(mapObj is Poi) 
					((Poi) mapObj).setReadOnly(mReadOnly);
			}
			return new MapObjectEnumeration(mapObjects);
		}
	}
}
