/*
 * Stores map objects, both POIs and POI clusters, in an SQL database through a mapper, and keeps a
 * hierarchy in which nearby objects merge into clusters at coarser levels. Reads go through
 * addPois. It either walks cluster addresses against prebuilt blob tiles, with an eight-entry
 * in-memory tile cache, or queries the point index and remembers the single most recent result.
 * Saves and deletes drop that remembered result and, when asked, patch the hierarchy step by step.
 * Those patches edit objects held in an in-memory object cache that clearMapObjectCache writes
 * back, so each step-by-step update begins and ends with a flush. Bulk operations rebuild the
 * hierarchy level by level over chunks spanning the world, fill the blob tiles, and validate the
 * whole tree.
 */
using System;
using java.lang;
using java.util;
using shared.valderen.location;
using shared.valderen.log;
using shared.valderen.sql;
using shared.valderen.util;
using shared.valderen.mapobject.clustering;
using MapObject = shared.valderen.mapobject.MapObject;
using Poi = shared.valderen.mapobject.Poi;
using PoiCluster = valderen.mapobject.PoiCluster;
using shared.valderen.mapobject.store.mapper;
using CollectionHelper = pelvabex.util.CollectionHelper;
using ClusterStrategyGreedy = valderen.mapobject.clustering.ClusterStrategyGreedy;
using PoiSorter = valderen.mapobject.store.PoiSorter;

namespace shared.valderen.mapobject.store
{
  /// <summary>
  /// Serves as its own reader and writer: getMapObjectReader and getMapObjectWriter return this
  /// instance, and the mapper is handed this instance on reads.
  /// </summary>
  public class SqlMapObjectStore : ObjectJava, IMapObjectStore, ICloseable, IMapObjectWriter, IMapObjectReader
  {
    public IDatabase mDatabase;
    public MapObjectSqlDatabaseMapperV2 mDatabaseMapper = null;
    /// <summary>
    /// Poi objects loaded or edited during clustering updates, keyed by UUID. getMapObject answers
    /// from here before it asks the database, and clearMapObjectCache saves every entry back before
    /// emptying it.
    /// </summary>
    public HashMap<UUID, Poi> mMapObjectCache = new HashMap<UUID, Poi>();
    /// <summary>
    /// Holds at most one entry, because cacheMapObjectQuery clears it before adding. The key is a
    /// string built from the query parameters, and every save or delete clears it.
    /// </summary>
    public HashMap<string, VectorNS<Poi>> mMapObjectQueryCache = new HashMap<string, VectorNS<Poi>>();
    /// <summary>
    /// Category filter the tile cache was filled with. A different filter passed to cacheTile
    /// empties the tile cache, and getCachedTile only answers when the filter matches.
    /// </summary>
    public VectorNS<Integer> mMapObjectQueryCacheCategories = null;
    /// <summary>
    /// Timing totals that benchmark resets, averages over its runs and prints with millisecond
    /// labels.
    /// </summary>
    public long timeQuery = 0;
    public long timeRead = 0;
    public long timeInstantiate = 0;
    public long timeCoordinate = 0;
    /// <summary>
    /// Up to eight blob tiles for one cluster level and one category filter, keyed by cluster
    /// address.
    /// </summary>
    public Hashtable<Long, VectorNS<Poi>> mTileCache = new Hashtable<Long, VectorNS<Poi>>();
    /// <summary>
    /// -1 matches no level that reaches cacheTile, so the first cacheTile call always clears the
    /// cache and takes over the level.
    /// </summary>
    public int mTileCacheClusterLevel = -1;
    /// <summary>
    /// When false, updateClusteringAddingPoi and updateClusteringRemovingPoi do nothing, and
    /// updateScheme skips the full rebuild.
    /// </summary>
    public bool mIsClusteringEnabled = true;
    /// <summary>
    /// When true, addPois ignores any request to read from the blob tiles and queries the point
    /// index instead.
    /// </summary>
    public bool neverUseClustercache = false;
    /// <summary>
    /// Default for the loadPartially argument of the shorter addPois overloads; it is passed on to
    /// the mapper's point-index reads.
    /// </summary>
    public bool loadPartially = true;

    /// <summary>
    /// The mapper is built over the same database instance that this store opens its transactions
    /// on.
    /// </summary>
    public SqlMapObjectStore(IDatabase database)
    {
      mDatabase = database;
      mMapObjectCache = new HashMap<UUID, Poi>();
      mMapObjectQueryCache = new HashMap<string, VectorNS<Poi>>();
      mTileCache = new Hashtable<Long, VectorNS<Poi>>();
      mTileCacheClusterLevel = -1;
      mDatabaseMapper = new MapObjectSqlDatabaseMapperV2(database);
    }

    public virtual bool isClusteringEnabled()
    {
      return mIsClusteringEnabled;
    }

    public virtual void setClusteringEnabled(bool clusteringEnabled)
    {
      mIsClusteringEnabled = clusteringEnabled;
    }

    public virtual IDatabase getDatabase()
    {
      return mDatabase;
    }

    /// <summary>
    /// Caches only non-empty results, so an empty tile is read from the blob tables again on every
    /// request. A change of cluster level or category filter drops all cached tiles first, because
    /// a tile's content depends on both. When eight tiles are held, one is evicted before the new
    /// one is added. It is whichever key the Hashtable enumeration yields first, which need not be
    /// the oldest. Example: with tiles 100 to 107 cached at level 5, a request for 108 at level 5
    /// evicts one of them, and a request at level 6 clears all eight.
    /// </summary>
    public virtual void cacheTile(int clusterLevel, long clusterAddress, VectorNS<Poi> pois, VectorNS<Integer> categories)
    {
      if (pois != null && pois.size() > 0)
      {
        if (clusterLevel != mTileCacheClusterLevel || !CollectionHelper.areEquals<Integer>(categories, mMapObjectQueryCacheCategories))
        {
          mTileCache.clear();
          mTileCacheClusterLevel = clusterLevel;
          mMapObjectQueryCacheCategories = categories;
        }
        if (mTileCache.size() >= 8)
        {
          mTileCache.remove(mTileCache.keys().nextElement());
        }
        mTileCache.put((Long)clusterAddress, pois);
      }
    }

    /// <summary>
    /// Returns null, meaning a miss, when the level or category filter differs from what the cache
    /// holds, or when the address was never cached.
    /// </summary>
    public virtual VectorNS<Poi> getCachedTile(int clusterLevel, long clusterAddress, VectorNS<Integer> categories)
    {
      VectorNS<Poi> result = null;
      if (mTileCacheClusterLevel == clusterLevel && CollectionHelper.areEquals<Integer>(categories, mMapObjectQueryCacheCategories))
      {
        result = mTileCache.get((Long)clusterAddress);
      }
      return result;
    }

    /// <summary>
    /// Exceptions from the database are printed and not rethrown; a null database makes this a
    /// no-op.
    /// </summary>
    public virtual void beginTransaction()
    {
      if (mDatabase != null)
      {
        try
        {
          mDatabase.beginTransaction();
        }
        catch (System.Exception e)
        {
          System.ExceptionEx.printStackTrace(e);
        }
      }
    }

    /// <summary>
    /// Errors are printed and not rethrown, as in beginTransaction.
    /// </summary>
    public virtual void endTransaction()
    {
      if (mDatabase != null)
      {
        try
        {
          mDatabase.endTransaction(true);
        }
        catch (System.Exception e)
        {
          System.ExceptionEx.printStackTrace(e);
        }
      }
    }

    public virtual void clearMapObjectQueryCache()
    {
      mMapObjectQueryCache.clear();
    }

    public virtual void cacheMapObjectQuery(string sql, VectorNS<Poi> mapObjects)
    {
      // Replaces any previous entry, so the cache only answers a repeat of the most recent query.
      // A copy is cached, so later changes the caller makes to its own list do not show up in
      // cached results.
      clearMapObjectQueryCache();
      VectorNS<Poi> cached = new VectorNS<Poi>();
      cached.addAll(mapObjects);
      mMapObjectQueryCache.put(sql, cached);
    }

    /// <summary>
    /// Writes every cached Poi back in one transaction, then forgets it. The clustering update is
    /// turned off for this write because the clustering code itself changed these objects. Turning
    /// it on would call updateClusteringAddingPoi, which starts by calling this method again.
    /// </summary>
    public virtual void clearMapObjectCache()
    {
      saveOrUpdateMapObjects(mMapObjectCache.values(), true, false);
      mMapObjectCache.clear();
    }

    /// <summary>
    /// Null is ignored. An object with the same UUID replaces the earlier entry, so the newer
    /// instance is the one saved at the next flush.
    /// </summary>
    public virtual void addToMapObjectCache(Poi mapObject)
    {
      if (mapObject != null)
      {
        mMapObjectCache.put(mapObject.getUuid(), mapObject);
      }
    }

    /// <summary>
    /// False without a mapper; otherwise the mapper decides. The result becomes the default for the
    /// useClusterCache argument of addPois.
    /// </summary>
    public virtual bool hasClusterCache()
    {
      if (mDatabaseMapper == null)
      {
        return false;
      }
      return mDatabaseMapper.hasClusterCache();
    }

    public virtual MapObject getMapObject(UUID uuid)
    {
      return getMapObject(uuid, false);
    }

    /// <summary>
    /// Looks in the object cache first, so clustering code sees its own unsaved edits. On a miss
    /// the mapper loads the object from the database, and the loaded object is cached only if
    /// cacheMapObject is true. A null UUID returns null without any lookup, which is what ends the
    /// parent walks in updateNameAndParents.
    /// </summary>
    public virtual MapObject getMapObject(UUID uuid, bool cacheMapObject)
    {
      MapObject mapObject = null;
      if (uuid != null)
      {
        mapObject = mMapObjectCache.get(uuid);
        if (mapObject == null && mDatabaseMapper != null)
        {
          mapObject = mDatabaseMapper.getMapObject(uuid, this);
          if (cacheMapObject)
          {
            addToMapObjectCache((Poi)mapObject);
          }
        }
      }
      return mapObject;
    }

    public virtual VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, bool keepAllObjectsInOverlappingClusters)
    {
      VectorNS<MapObject> mapObjects = new VectorNS<MapObject>();
      addPois(mapObjects.toType<Poi>(), clusterLevel, boundingBox, null, keepAllObjectsInOverlappingClusters);
      return mapObjects;
    }

    /// <summary>
    /// Always keeps all objects in overlapping clusters. An empty category list yields an empty
    /// result because addPois returns early.
    /// </summary>
    public virtual VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories)
    {
      VectorNS<MapObject> mapObjects = new VectorNS<MapObject>();
      addPois(mapObjects.toType<Poi>(), clusterLevel, boundingBox, categories, true);
      return mapObjects;
    }

    /// <summary>
    /// The shorter addPois overloads fill in the remaining arguments in turn: useClusters is true,
    /// useClusterCache comes from hasClusterCache(), and loadPartially comes from the field of that
    /// name.
    /// </summary>
    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters)
    {
      addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, true);
    }

    /// <summary>
    /// Prints timings for one fixed query. The centre coordinate and the five categories stay the
    /// same, while the box size doubles on each outer pass, starting from 0.0125.
    /// </summary>
    public virtual void benchmark()
    {
      Coordinate middle = new Coordinate(48.180863, 16.263474, 0f);
      double start = 0.05 / 4;

      VectorNS<Poi> all = new VectorNS<Poi>();

      System.SystemJava.out2.println(" ");
      System.SystemJava.out2.println(" ");
      System.SystemJava.out2.println(">>>>>>>>>>>>>>>>>>>>>>>>> start query test on " + mDatabase.getDbFilename());

      VectorNS<Integer> categories = new VectorNS<Integer>();
      categories.addElement((Integer)mapobject.importer.OsmCategories.getInstance().NATURAL_PEAK.getCategory());
      categories.addElement((Integer)mapobject.importer.OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory());
      categories.addElement((Integer)mapobject.importer.OsmCategories.getInstance().PLACE_CITY.getCategory());
      categories.addElement((Integer)mapobject.importer.OsmCategories.getInstance().PLACE_TOWN.getCategory());
      categories.addElement((Integer)mapobject.importer.OsmCategories.getInstance().PLACE_VILLAGE.getCategory());

      int I = 11;
      for (int i = 0; i < I; i++)
      {
        // Only the seventh pass runs the query; by then start has doubled six times, from 0.0125
        // to 0.8.
        if (i == 6)
        {
          timeQuery = 0;
          timeRead = 0;
          timeInstantiate = 0;
          timeCoordinate = 0;
          BoundingBox box = new BoundingBox(middle, start);
          int count = 8;
          for (int j = 0; j < count; j++)
          {
            System.SystemJava.out2.println("iteration " + (i + 1) + "." + j + "/" + I);
            // Cluster level -1 lets addPois choose the level to suit the box.
            addPois(all, -1, box, categories, true, true, true, true);
            all.clear();
            // Totals from the first run are discarded, so the printed figures leave out that first
            // query.
            if (j == 0)
            {
              timeQuery = 0;
              timeRead = 0;
              timeInstantiate = 0;
              timeCoordinate = 0;
            }
          }
          timeQuery /= count;
          timeRead /= count;
          timeInstantiate /= count;
          timeCoordinate /= count;
          System.SystemJava.out2.println(">>> query: " + timeQuery + "ms, read: " + timeRead + "ms, instantiate: " + timeInstantiate + "ms, coord: " + timeCoordinate + "ms, all: " + (timeQuery + timeRead + timeInstantiate) + "ms");
        }

        start *= 2;
        System.SystemJava.out2.println(" ");
      }
    }

    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters)
    {
      addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, useClusters, hasClusterCache());
    }

    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters, bool useClusterCache)
    {
      addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, useClusters, useClusterCache, loadPartially);
    }

    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters, bool useClusterCache, bool loadPartially)
    {
      bool log = false;
      // shortcut, avoid executing a query cause with empty
      if (categories != null && categories.size() == 0)
      {
        return;
      }

      // Overrides the argument, so while this flag is set no caller reaches the blob tile path.
      if (neverUseClustercache == true)
      {
        useClusterCache = false;
      }

      // Without a database or mapper the list is left untouched. Any exception below is printed
      // and swallowed, so the list may be only partly filled.
      if (mDatabase != null && mDatabaseMapper != null)
      {
        try
        {
          long startTime = System.SystemJava.currentTimeMillis();
          // A negative level asks for the level chosen to suit the size of the box.
          if (clusterLevel < 0)
          {
            clusterLevel = ClusterAddressCalculator.getOptimalClusterLevelFor(boundingBox);
          }

          if (useClusterCache == true)
          {
            // Each address set lists start addresses and one range, and the inner loop visits
            // range + 1 consecutive addresses per start. Example: start 100 with mAddressRange 2
            // reads tiles 100, 101 and 102, because rangeIndex counts 2, 1, 0.
            VectorNS<ClusterAddressSet> clusterSets = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
            foreach (ClusterAddressSet clusterSet in clusterSets)
            {
              foreach (long addressStartValue in clusterSet.mAddressStartValues)
              {
                int rangeIndex = clusterSet.mAddressRange;
                long address = addressStartValue;
                while (rangeIndex >= 0)
                {
                  int beforeCount = mapObjects.size();
                  long timeBefore = System.SystemJava.currentTimeMillis();
                  // A tile is served from memory when the same level and filter were read before.
                  // Otherwise the blob rows go into a fresh list, so exactly that tile's objects
                  // can be cached.
                  VectorNS<Poi> cachedTile = getCachedTile(clusterLevel, address, categories);
                  if (cachedTile != null)
                  {
                    mapObjects.insertElements(cachedTile);
                  }
                  else
                  {
                    VectorNS<Poi> tmpResult = new VectorNS<Poi>();
                    mDatabaseMapper.addMapObjectsFromDbBlobCache(tmpResult, clusterLevel, address, categories, this);
                    mapObjects.insertElements(tmpResult);
                    cacheTile(clusterLevel, address, tmpResult, categories);
                  }
                  long timeAfter = System.SystemJava.currentTimeMillis();
                  if (log)
                  {
                    System.SystemJava.out2.println(mDatabase.getDbFilename() + ": reading cluster cache for cluster " + clusterLevel + "/" + address + ": " + (timeAfter - timeBefore) + "ms, read pois: " + (mapObjects.size() - beforeCount) + (cachedTile != null ? " using tile cache" : ""));
                  }
                  address++;
                  rangeIndex--;
                }
              }
            }
          }
          else
          {
            // The query result is cached by copying the whole output list, so caching is allowed
            // only when the list was empty on entry. Otherwise the cached entry would include
            // objects the caller already held.
            bool allowPoICaching = (mapObjects.size() == 0);

            if (useClusters)
            {
              VectorNS<ClusterAddressSet> clusterSets = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
              // The cache key joins the level with the SQL fragments for the address ranges and
              // the categories. Two calls that produce the same fragments share one entry.
              string sqlQueryString = clusterLevel + SqlHelper.betweenClusterAddressFragment("ClusterAddresses", clusterSets) + SqlHelper.inFragment("Categories", categories);
              VectorNS<Poi> cachedResult = mMapObjectQueryCache.get(sqlQueryString);
              // A hit appends the stored copy, and the mapper is not consulted.
              if (cachedResult != null)
              {
                mapObjects.addAll(cachedResult);
              }
              else
              {
                mDatabaseMapper.addMapObjectsFromPointIndex(mapObjects, clusterLevel, clusterSets, categories, loadPartially, this);
                if (allowPoICaching)
                {
                  cacheMapObjectQuery(sqlQueryString, mapObjects);
                }
              }
            }
            else
            {
              // Without cluster addresses the key uses the box's string form in place of address
              // fragments. Only a request with the same level, box text and filter hits it.
              string sqlQueryString = clusterLevel + "_BoundingBox_" + boundingBox + SqlHelper.inFragment("Categories", categories);
              VectorNS<Poi> cachedResult = mMapObjectQueryCache.get(sqlQueryString);
              if (cachedResult != null)
              {
                mapObjects.addAll(cachedResult);
              }
              else
              {
                mDatabaseMapper.addMapObjectsFromPointIndex(mapObjects, clusterLevel, boundingBox, categories, loadPartially, this);
                if (allowPoICaching)
                {
                  cacheMapObjectQuery(sqlQueryString, mapObjects);
                }
              }
            }
          }
          long endTime = System.SystemJava.currentTimeMillis();
          if (log)
          {
            System.SystemJava.out2.println(mDatabase.getDbFilename() + ": executing query took: " + (endTime - startTime) + "ms, read pois: " + mapObjects.size());
          }
        }
        catch (System.Exception e)
        {
          System.ExceptionEx.printStackTrace(e);
        }
      }
    }

    /// <summary>
    /// Turns each word into a prefix pattern, so "alp hut" becomes "alp* hut*". Words are split on
    /// spaces and newlines and rejoined with single spaces.
    /// </summary>
    public virtual string createSearchPattern(string str)
    {
      StringBuilder chBuffer = new StringBuilder();
      string[] parts = StringHelper.split(str, ' ', '\n');
      for (int i = 0; i < parts.Length; i++)
      {
        if (i > 0)
        {
          chBuffer.append(" ");
        }
        chBuffer.append(parts[i]).append("*");
      }
      return chBuffer.ToString();
    }

    /// <summary>
    /// The mapper searches with the prefix pattern and the limit. PoiSorter then reorders the
    /// results by the search centre and by the raw text, with any asterisks the caller typed
    /// removed.
    /// </summary>
    public virtual VectorNS<MapObject> getMapObjects(string searchPattern, Coordinate searchCenter, int limit)
    {
      VectorNS<MapObject> mapObjects = mDatabaseMapper.getMapObjects(createSearchPattern(searchPattern), limit, searchCenter, this);
      PoiSorter sorter = new PoiSorter();
      string justText = StringEx.replace(searchPattern, "*", "");

      mapObjects = sorter.sort(mapObjects, searchCenter, justText);
      return mapObjects;
    }

    public virtual void saveOrUpdateMapObject(Poi mapObject)
    {
      saveOrUpdateMapObject(mapObject, true);
    }

    /// <summary>
    /// Saving changes what queries return, so the cached query result is dropped first. Clustering
    /// is patched only when the object is new or has moved. A stored object that moved is first
    /// removed from its cluster and then placed again, and a stored object that did not move is
    /// left where it is.
    /// </summary>
    public virtual void saveOrUpdateMapObject(Poi mapObject, bool updateClustering)
    {
      clearMapObjectQueryCache();

      // taken from  mapObject.isAlreadyStoredInDatabase();
      bool isAlreadyStoredInDatabase = false;
      // Both flags stay false without a database or mapper, so the clustering branch below treats
      // such an object as new.
      bool isPositionDirty = false;
      if (mDatabase != null)
      {
        mDatabase.beginTransaction();
      }
      if (mDatabaseMapper != null && mDatabase != null)
      {
        // Read before the mapper saves, so they describe the object as it was before this save.
        isAlreadyStoredInDatabase = mapObject.isAlreadyStoredInDatabase();
        isPositionDirty = mapObject.isPositionDirty();
        mDatabaseMapper.saveOrUpdateMapObject(mapObject);
      }

      if (updateClustering == true)
      {
        if (isPositionDirty || !isAlreadyStoredInDatabase)
        {
          if (isAlreadyStoredInDatabase && isPositionDirty)
          {
            updateClusteringRemovingPoi(mapObject);
          }
          updateClusteringAddingPoi(mapObject);
        }
      }

      if (mDatabase != null)
      {
        mDatabase.endTransaction(true);
      }
    }

    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects)
    {
      saveOrUpdateMapObjects(mapObjects, true);
    }

    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction)
    {
      saveOrUpdateMapObjects(mapObjects, wrapInTransaction, true);
    }

    /// <summary>
    /// Without a database nothing is saved, even if a mapper exists. Each object still goes through
    /// saveOrUpdateMapObject, which opens its own transaction inside the optional outer one.
    /// </summary>
    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction, bool updateClustering)
    {
      if (mDatabase != null && mapObjects != null)
      {
        if (wrapInTransaction)
        {
          mDatabase.beginTransaction();
        }
        foreach (Poi mapObject in mapObjects)
        {
          saveOrUpdateMapObject(mapObject, updateClustering);
        }
        if (wrapInTransaction)
        {
          mDatabase.endTransaction(true);
        }
      }
    }

    public virtual void deleteMapObject(MapObject mapObject)
    {
      deleteMapObject(mapObject, true);
    }

    /// <summary>
    /// Deletes every descendant of the cluster, depth first, but not the cluster itself;
    /// deleteMapObject deletes the cluster afterwards. Children are loaded with loadChildren(false)
    /// before the loop, and each child cluster is emptied before it is deleted. Deletion goes
    /// straight to the mapper, so for descendants neither the object cache nor the cluster
    /// bookkeeping is touched.
    /// </summary>
    public virtual void deletePoiClusterChilds(PoiCluster cluster, bool updateClustering, bool wrapInTransaction)
    {
      if (cluster != null && mDatabase != null && mDatabaseMapper != null)
      {
        mDatabase.beginTransaction();
        cluster.loadChildren(false);

        foreach (MapObject poi in cluster.getDirectChilds())
        {
          if (poi.getType() == MapObject.MetaType.POICLUSTER)
          {
            deletePoiClusterChilds((PoiCluster)poi, updateClustering, false);
          }
          mDatabaseMapper.deleteMapObject(poi);
        }

        mDatabase.endTransaction(true);
      }
    }

    public virtual void deleteMapObject(MapObject mapObject, bool updateClustering)
    {
      deleteMapObject(mapObject, updateClustering, true);
    }

    /// <summary>
    /// Order matters here. Descendants go first when the object is a cluster, the stored flag is
    /// read before the mapper deletes, and only a stored POI or cluster triggers the hierarchy
    /// repair. The object is removed from the object cache last, even without a mapper, so a later
    /// flush does not save it back.
    /// </summary>
    public virtual void deleteMapObject(MapObject mapObject, bool updateClustering, bool deleteClusterChildsRecursively)
    {
      clearMapObjectQueryCache();
      if (mDatabaseMapper != null)
      {
        if (deleteClusterChildsRecursively && mapObject.getType() == MapObject.MetaType.POICLUSTER)
        {
          deletePoiClusterChilds((PoiCluster)mapObject, updateClustering, true);
        }

        bool mapObjectIsInDb = mapObject.isAlreadyStoredInDatabase();
        mDatabaseMapper.deleteMapObject(mapObject);

        if (updateClustering == true)
        {
          if (mapObjectIsInDb)
          {
            if (mapObject.getType() == MapObject.MetaType.POI || mapObject.getType() == MapObject.MetaType.POICLUSTER)
            {
              updateClusteringRemovingPoi(mapObject);
            }
          }
        }
      }
      mMapObjectCache.remove(mapObject.getUuid());
    }

    public virtual void deleteMapObjects(Iterable<Poi> mapObjects)
    {
      deleteMapObjects(mapObjects, true);
    }

    public virtual void deleteMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction)
    {
      deleteMapObjects(mapObjects, wrapInTransaction, true);
    }

    /// <summary>
    /// Nothing is deleted when there is no database, even if a mapper exists.
    /// </summary>
    public virtual void deleteMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction, bool updateClustering)
    {
      if (mDatabase != null)
      {
        if (wrapInTransaction)
        {
          mDatabase.beginTransaction();
        }
        foreach (MapObject mapObject in mapObjects)
        {
          deleteMapObject(mapObject, updateClustering);
        }
        if (wrapInTransaction)
        {
          mDatabase.endTransaction(true);
        }
      }
    }

    /// <summary>
    /// Fills the blob tables for every cluster level from 0 to the maximum, all in one transaction.
    /// For each start address in the box, the objects over its address range are collected and
    /// stored as one blob under that level and start address. Ranges with no objects store nothing.
    /// </summary>
    public virtual void createDbBlobCache(BoundingBox boundingBox)
    {
      beginTransaction();
      mDatabaseMapper.createDbBlobTables();

      for (int clusterLevel = 0; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++)
      {
        VectorNS<ClusterAddressSet> clusterSets = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
        VectorNS<Poi> tmpResult = new VectorNS<Poi>();

        foreach (ClusterAddressSet clusterSet in clusterSets)
        {
          foreach (long addressStartValue in clusterSet.mAddressStartValues)
          {
            // Cleared for each start address so that each blob holds only that range's objects.
            tmpResult.clear();
            mDatabaseMapper.addMapObjects(tmpResult, clusterLevel, addressStartValue, clusterSet.mAddressRange, this);
            if (tmpResult.size() > 0)
            {
              mDatabaseMapper.saveDbBlobClusterCache(clusterLevel, addressStartValue, tmpResult);
            }
          }
        }
        System.SystemJava.out2.println("Cluster level " + clusterLevel);
      }

      endTransaction();
    }

    public virtual IMapObjectReader getMapObjectReader()
    {
      return this;
    }

    public virtual IMapObjectWriter getMapObjectWriter()
    {
      return this;
    }

    /// <summary>
    /// False for a missing database as well as a closed one; close relies on this to call close
    /// only on an open database.
    /// </summary>
    public virtual bool isDbOpen()
    {
      return mDatabase != null && mDatabase.isOpen();
    }

    public virtual void close()
    {
      if (isDbOpen())
      {
        mDatabase.close();
      }
    }

    /// <summary>
    /// Clusters a set of new objects into one level within one area. Null or empty input does
    /// nothing. The area is widened by the level's cluster distance on every side, so stored
    /// objects just outside it can absorb the new ones. The strategy is seeded with those stored
    /// objects as they are, then the new objects are checked against them with change tracking on.
    /// Objects reported as added or updated get an index at this level, merged ones are hidden from
    /// this level upward, and both groups are saved without their own transaction and without
    /// step-by-step clustering.
    /// </summary>
    public virtual void updateClusterLevelAreaWithPois(int clusterLevel, BoundingBox boundingBox, VectorNS<Poi> pois, ClusterStrategyGreedy clusterStrategy, bool updateHigherClusterLevels)
    {
      if (pois != null && pois.size() > 0)
      {
        int endClusterLevel = clusterLevel;

        // clusterLevel must be a valid index into ClusterDistanceForLevel. The same distance
        // widens the box and is the merge distance handed to the strategy.
        double clusterDistance = ClusterAddressCalculator.ClusterDistanceForLevel[clusterLevel];
        BoundingBox searchWindow = BoundingBox.withLatStartEndLonStartEnd(boundingBox.getLatStart() - clusterDistance, boundingBox.getLatEnd() + clusterDistance, boundingBox.getLonStart() - clusterDistance, boundingBox.getLonEnd() + clusterDistance);
        VectorNS<Poi> existingPois = new VectorNS<Poi>();
        // Reads the point index at the target level with no category filter, no cluster addresses,
        // no blob tiles and loadPartially false.
        addPois(existingPois, clusterLevel, searchWindow, null, false, false, false, false);

        // everything already clustered
        clusterStrategy.startClusteringWith(clusterDistance);
        clusterStrategy.addPoisWithoutClusterCheck(existingPois);
        clusterStrategy.setTrackingChanges(true);
        clusterStrategy.addPoisWithClusterCheck(pois, true, true, clusterLevel);
        Collection<Poi> addedPois = clusterStrategy.getAddedOrUpdatedPois();
        Collection<Poi> mergedChildPois = clusterStrategy.getMergedPois();

        // update cluster index

        foreach(Poi poi in addedPois)
        {
          poi.updateClusterIndexForLevelWithPosition(endClusterLevel);
        }

        foreach(Poi poi in mergedChildPois)
        {
          poi.hideMapObjectFromClusterLevelAndAbove(endClusterLevel);
        }

        // Saved without a wrapping transaction; performClustering holds one around the whole
        // rebuild.
        saveOrUpdateMapObjects(addedPois, false, false);
        saveOrUpdateMapObjects(mergedChildPois, false, false);
      }
    }

    /// <summary>
    /// Rebuilds the whole hierarchy inside one transaction. Existing clusters are deleted and every
    /// POI is made visible at level 0 only. Then each level from 1 upward clusters the objects
    /// visible on the level below, over square chunks of the world. Example: 10000 POIs give 20
    /// tiles and 9-degree chunks, so N = 64800 / 81 = 800 chunks at level 1. Dividing by 16 then
    /// leaves 1 tile, so later levels use 180-degree chunks and N = 2.
    /// </summary>
    public virtual void performClustering()
    {
      mDatabase.beginTransaction();
      mDatabaseMapper.deleteAllClusters();
      mDatabaseMapper.setPoiVisibilityToLevel0();
      int poiCount = mDatabaseMapper.getPoiCount();

      int numberOfTiles = MathJava.max(1, poiCount / 500);
      ClusterStrategyGreedy clusterStrategy = new ClusterStrategyGreedy();
      clusterStrategy.setCheckForDuplicates(true);

      for (int level = 1; level <= ClusterAddressCalculator.getMaxClusterLevel(); level++)
      {
        VectorNS<Poi> chunkPois = new VectorNS<Poi>();
        // defines the area which will be clustered and merged with known poi clusters
        double clusterDistance = ClusterAddressCalculator.ClusterDistanceForLevel[level];

        double chunkLatDimension = 180.0 / numberOfTiles;
        // Subtracting 0.000001 keeps each chunk's end just short of the next chunk's start, so
        // neighbouring chunks do not share a border value.
        BoundingBox chunkBoundingBox = BoundingBox.withLatStartEndLonStartEnd(-90, -90 + chunkLatDimension - 0.000001, -180, -180 + chunkLatDimension - 0.000001);
        int i = 1;
        // 64800 is 180 × 360, the square degrees the two loops cover, so N is the chunk count
        // shown in the progress line.
        int N = (int)(64800 / (chunkLatDimension * chunkLatDimension));
        while (chunkBoundingBox.getLatStart() < 90)
        {
          while (chunkBoundingBox.getLonStart() < 180)
          {
            System.SystemJava.out2.println("clustering level " + level + ", processing tile " + i + "/" + N);
            i++;

            // The objects visible one level below are the input; the list is emptied after each
            // chunk.
            addPois(chunkPois, level - 1, chunkBoundingBox, null, false, false, false, false);
            updateClusterLevelAreaWithPois(level, chunkBoundingBox, chunkPois, clusterStrategy, false);

            // move(0, d) steps along longitude. The outer loop steps latitude and resets the
            // longitude range with the same side length, so chunks stay square in degrees.
            chunkBoundingBox.move(0, chunkLatDimension);
            chunkPois.removeAllElements();
          }
          chunkBoundingBox.move(chunkLatDimension, 0);
          chunkBoundingBox.setLonStart(-180);
          chunkBoundingBox.setLonEnd(-180 + chunkLatDimension - 0.000001);
        }

        // Higher levels use fewer, larger chunks, never fewer than one tile.
        numberOfTiles = MathJava.max(1, numberOfTiles / 16);
      }

      mDatabase.endTransaction(true);
    }

    /// <summary>
    /// Renames the cluster and then each ancestor in turn. Parents are loaded with caching on, so
    /// the renamed objects are saved at the next flush. The walk stops when a parent id is null or
    /// does not load.
    /// </summary>
    public virtual void updateNameAndParents(PoiCluster poiCluster)
    {
      while (poiCluster != null)
      {
        poiCluster.updateName(true);
        poiCluster = (PoiCluster)getMapObject(poiCluster.getParentId(), true);
      }
    }

    /// <summary>
    /// Adds the change to the overall child count of every ancestor of the object, not to the
    /// object itself. Example: for a POI in cluster A inside cluster B, a change of +1 raises A and
    /// B by one each. The walk stops at the root or at a parent that does not load. Ancestors are
    /// loaded with caching on, so the new counts reach the database at the next flush.
    /// </summary>
    public virtual void modifyParentChildCount(MapObject poi, int parentChildCountChange)
    {
      while (poi != null && poi.getParentId() != null)
      {
        PoiCluster parentPoiCluster = (PoiCluster)getMapObject(poi.getParentId(), true);
        if (parentPoiCluster == null)
          break;

        parentPoiCluster.addOverallChildCount(parentChildCountChange);
        poi = parentPoiCluster;
      }
    }

    // ClusterLevel: the lowest level where the poi appears as icon
    //    ClusterLevel==0: poi appears as icon
    //    ClusterLevel==1: poi is merged with a cluster at level 1 (is is overlapping)
    //                     it has a valid cluster index at level 0 and -1 for all other levels
    // ClusterParents: the lowest level cluster containing the poi
    //    ClusterLevel==ClusterParent: poi has an ascending lowest cluster
    //    ClusterLevel==ClusterParent-1: poi has no ascending cluster below cluster level

    public virtual void updateClusteringAddingPoi(Poi poi)
    {
      updateClusteringAddingPoi(poi, 0);
    }

    /// <summary>
    /// Places a POI into the hierarchy one level at a time, starting above poiClusterLevel. The
    /// object cache is flushed before and after, so every object edited here is saved together at
    /// the end. At each level the stored objects within that level's cluster distance are read. If
    /// none is near, the POI gets an index at that level and the loop moves up. The first level
    /// that has a neighbour ends the loop, either by joining an existing cluster or by forming a
    /// new one.
    /// </summary>
    public virtual void updateClusteringAddingPoi(Poi poi, int poiClusterLevel)
    {
      if (mIsClusteringEnabled)
      {
        log("\n>update clustering adding poi: " + poi + " at clusterlevel: " + poiClusterLevel);

        clearMapObjectCache();
        VectorNS<Poi> pois = new VectorNS<Poi>();

        for (int clusterLevel = poiClusterLevel + 1; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++)
        {
          log("   cluster level " + clusterLevel + ": ");

          // find cluster/pois within the cluster distance
          double clusterDistance = ClusterAddressCalculator.ClusterDistanceForLevel[clusterLevel];
          BoundingBox boundingBox = new BoundingBox(poi.getPosition().getCoordinate(), clusterDistance);
          pois.clear();
          // Read at this level with no filter and without the blob tiles.
          addPois(pois, clusterLevel, boundingBox, null, false, false, false, false);
          // getNearestPoi gets the same cluster distance used for the search box; a null result
          // means nothing lies close enough.
          Poi nearestPoi = PoiGrid.getNearestPoi(poi, pois, clusterDistance, true);

          if (nearestPoi == null)
          {
            // no pois near it
            // add it at this cluster level
            poi.updateClusterIndexForLevelWithPosition(clusterLevel);
            // Cached so that the new index is saved at the final flush.
            addToMapObjectCache(poi);
            log("A: no pois within range, just updating cluster index.");
          }
          else
          {
            if (nearestPoi.getType() == MapObject.MetaType.POICLUSTER)
            {
              PoiCluster nearestPoiCluster = (PoiCluster)nearestPoi;
              // A cluster with no index on the level below first appears at this level, so the POI
              // joins it instead of starting another cluster.
              if (nearestPoiCluster.getClusterIndexForLevel(clusterLevel - 1) < 0)
              {
                // found a cluster on this level:
                // add the POI to the cluster at this level; POIs for higher level remain unchanged
                log("B: merging with nearby poi cluster: " + nearestPoiCluster, nearestPoiCluster);

                // Checked before adding, so adding a child that is already there does not raise
                // the ancestors' counts twice.
                bool isPoiAlreadyChildOfCluster = nearestPoiCluster.getDirectChildIds() != null && nearestPoiCluster.getDirectChildIds().contains(poi.getUuid());
                nearestPoiCluster.addDirectChild(poi, true);
                poi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);

                if (!isPoiAlreadyChildOfCluster)
                {
                  // Walks up from the POI's recorded parent, adding one at each ancestor.
                  modifyParentChildCount(poi, 1);
                }

                addToMapObjectCache(poi);
                addToMapObjectCache(nearestPoiCluster);

                updateNameAndParents(nearestPoiCluster);
                log("    merged cluster: " + nearestPoiCluster, nearestPoiCluster);
                break;
              }
            }
            log("C creating new cluster and merging with nearby poi/cluster: " + nearestPoi, nearestPoi);

            // merge with cluster located on this level
            PoiCluster poiCluster = new PoiCluster();
            // Reached when the neighbour is a POI, or a cluster already visible on the level
            // below; a new cluster is formed around the two objects.
            UUID nearestPoiParentId = nearestPoi.getParentId();
            if (nearestPoiParentId != null)
            {
              PoiCluster parentPoiCluster = (PoiCluster)getMapObject(nearestPoiParentId, true);
              log("   C1 nearest poi has a parent => replace nearby poi with newly created cluster and update child counts");

              log("   parent cluster before modification: " + parentPoiCluster, parentPoiCluster);
              // If the parent id does not load, the new cluster still records that id as its
              // parent but is not added to that parent's children.
              if (parentPoiCluster != null)
              {
                // nearest poi has a parent cluster in db
                // (no parent cluster after failed update to db => no such problems)
                // => change child and childcount references directly in database

                parentPoiCluster.removeDirectChild(nearestPoi);
                poiCluster.addDirectChild(nearestPoi, true);
                poiCluster.addDirectChild(poi, true);
                poiCluster.updateName();
                parentPoiCluster.addDirectChild(poiCluster);
                addToMapObjectCache(parentPoiCluster);
                // The new cluster takes the neighbour's place under the parent. The parent itself
                // is passed, so the +1 for the added POI is applied from the parent's parent
                // upward.
                modifyParentChildCount(parentPoiCluster, 1);
              }
              poiCluster.setParentId(nearestPoiParentId);
              log("   parent cluster after modification: " + parentPoiCluster, parentPoiCluster);
            }
            else
            {
              // nearest merge node has no parent node, keep it
              // => poi icon will be displayed separately and the cluster merged with it is displayed below it
              poiCluster.addDirectChild(nearestPoi, true);
              poiCluster.addDirectChild(poi, true);
              log("   C2 nearest poi has no parent => just add the POIs to the new cluster");
            }

            // initialize cluster index with values recognized or calculated during cluster check pass above
            for (int i = clusterLevel; i <= ClusterAddressCalculator.getMaxClusterLevel() && nearestPoi.getClusterIndexForLevel(i) >= 0; i++)
            {
              // The new cluster gets an index on each level from here upward while the neighbour
              // had one, stopping at the first level where the neighbour was hidden. Example: with
              // the neighbour visible on levels 3 to 5 and hidden from 6, the cluster is indexed
              // on 3, 4 and 5.
              poiCluster.updateClusterIndexForLevelWithPosition(i);
            }

            // Both members disappear from this level upward, where the new cluster stands in for
            // them.
            nearestPoi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);
            poi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);
            addToMapObjectCache(poi);
            addToMapObjectCache(nearestPoi);
            addToMapObjectCache(poiCluster);

            updateNameAndParents(poiCluster);

            log("   resulting new cluster: " + poiCluster, poiCluster);
            break;
          }
        }

        // Saves every object touched above in one transaction.
        clearMapObjectCache();
      }
    }

    /// <summary>
    /// Detaches an object from its parent cluster and repairs the hierarchy. When only one child
    /// would remain, the cluster is dissolved: that child takes over the cluster's visible levels
    /// and moves up to the grandparent. Otherwise only the ancestors' counts and names change. Like
    /// the adding path, it flushes the object cache before and after.
    /// </summary>
    public virtual void updateClusteringRemovingPoi(MapObject poi)
    {
      if (mIsClusteringEnabled)
      {
        log("\n>update clustering removing poi: " + poi);

        clearMapObjectCache();
        // One is added, so a stored level of -1 gives 0 and falls into the branch for invalid
        // visibility, while any level of 0 or more gives at least 1.
        int firstVisibleClusterLevel = poi.getFirstVisibleClusterLevel() + 1;
        log("first visible cluster level: " + (firstVisibleClusterLevel - 1));

        if (firstVisibleClusterLevel > 0)
        {
          // check parent pois, maybe the parent cluster has to be deleted too
          PoiCluster parentPoiCluster = (PoiCluster)getMapObject(poi.getParentId(), true);
          // No parent, including a null parent id, leaves nothing to repair.
          if (parentPoiCluster != null)
          {
            log("parent cluster before modification: " + parentPoiCluster, parentPoiCluster);
            parentPoiCluster.removeDirectChild(poi, true);
            if (parentPoiCluster.getDirectChildCount() == 1)
            {
              // The last child is found through the id set, which holds exactly one entry at this
              // point.
              Poi remainingPoi = (Poi)getMapObject(parentPoiCluster.getDirectChildIds().iterator().next(), true);
              PoiCluster grandParentPoiCluster = (PoiCluster)getMapObject(parentPoiCluster.getParentId(), true);
              // Ancestors above the dissolved cluster lose one, for the removed object. The
              // remaining child takes the cluster's place under the grandparent, so it leaves that
              // total unchanged.
              modifyParentChildCount(parentPoiCluster, -1);
              if (grandParentPoiCluster != null)
              {
                grandParentPoiCluster.removeDirectChild(parentPoiCluster);
              }
              parentPoiCluster.removeDirectChild(remainingPoi, true);

              // the parentPoiCluster only had two  poi childs: 'poi' and 'remainingPoi' =>
              // reset the cluster index of the remainingPoi, move it upwards in the hierarchy and delete the cluster poi in db;

              // set up new position of the poi
              for (int clusterLevel = firstVisibleClusterLevel; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++)
              {
                // Only levels where the dissolved cluster was visible pass to the remaining child,
                // starting one above the removed object's first visible level.
                if (parentPoiCluster.getClusterIndexForLevel(clusterLevel) >= 0)
                {
                  remainingPoi.updateClusterIndexForLevelWithPosition(clusterLevel);
                }
              }

              // Deleted without clustering repair and without deleting children: both children are
              // already detached, and the remaining one lives on.
              deleteMapObject(parentPoiCluster, false, false);

              // attach the poi to the upper part of the hierarchy
              if (grandParentPoiCluster != null)
              {
                // The remaining child joins the grandparent, and names are refreshed from there
                // upward.
                grandParentPoiCluster.addDirectChild(remainingPoi, true);
                addToMapObjectCache(grandParentPoiCluster);
                addToMapObjectCache(remainingPoi);
                updateNameAndParents(grandParentPoiCluster);
              }
            }
            else
            {
              // Two or more children remain, so the cluster stays and its ancestors lose one.
              modifyParentChildCount(parentPoiCluster, -1);
              addToMapObjectCache(parentPoiCluster);
              updateNameAndParents(parentPoiCluster);
            }
            log("parent cluster after modification: " + parentPoiCluster, parentPoiCluster);
          }
        }
        else
        {
          // poi has clusterIndex not set correctly
          log("invalid map object visibility!");
        }

        clearMapObjectCache();
      }
    }

    //
    // validation of poi object cache and clustering
    //

    public virtual bool validateMapObject(MapObject mapObject, HashSet<UUID> visitedUuids)
    {
      // Checks one object and, for a cluster, its whole subtree. visitedUuids is shared across
      // calls, so an object reached twice anywhere in one validation run fails. A POI must have no
      // direct children, an overall count of one and an index at level 0. If it names a parent,
      // that parent must load.
      if (mapObject.getType() == MapObject.MetaType.POI)
      {
        MapObject mapObjectPoi = mapObject;
        if (!(mapObjectPoi.getDirectChildCount() == 0 && mapObjectPoi.getOverallChildCount() == 1 && mapObjectPoi.getClusterIndexForLevel(0) >= 0))
        {
          log("Invalid poi: " + mapObjectPoi);
          return false;
        }

        if (mapObjectPoi.getParentId() != null)
        {
          if ((PoiCluster)getMapObject(mapObjectPoi.getParentId()) == null)
          {
            log("Parent of poi is missing in db or not a cluster: " + mapObjectPoi);
            return false;
          }
        }
        if (visitedUuids.contains(mapObjectPoi.getUuid()))
        {
          log("Poi is child of multiple elements: " + mapObjectPoi);
          return false;
        }
        visitedUuids.add(mapObjectPoi.getUuid());
      }
      else if (mapObject.getType() == MapObject.MetaType.POICLUSTER)
      {
        PoiCluster poiCluster = (PoiCluster)mapObject;
        // All descendant POIs, with no depth limit.
        VectorNS<Poi> childPois = poiCluster.getChildPois(int.MaxValue);

        bool valid = true;
        // A cluster must hold at least two objects and must not be visible at level 0. Its overall
        // count must equal the number of descendant POIs and be at least its direct count, and its
        // direct count must equal the size of its id set.
        if (poiCluster.getOverallChildCount() <= 1 || childPois.size() <= 1)
        {
          log("poi cluster has less than 2 children");
          valid = false;
        }

        if (poiCluster.getClusterIndexForLevel(0) >= 0)
        {
          log("poi cluster visible on level 0: " + poiCluster);
          valid = false;
        }

        valid &= (poiCluster.getOverallChildCount() == childPois.size());
        if (poiCluster.getOverallChildCount() != childPois.size())
        {
          log("poiCluster.getOverallChildCount()  == childPois.size(): " + poiCluster.getOverallChildCount() + ", " + childPois.size());
        }
        valid &= (poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount());
        if (!(poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount()))
        {
          log("poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount()");
        }
        valid &= (poiCluster.getDirectChildCount() == poiCluster.getDirectChildIds().size());
        if (poiCluster.getDirectChildCount() != poiCluster.getDirectChildIds().size())
        {
          log("poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount()");
        }

        // Pairwise scan for a POI reached twice below this cluster; the cost grows with the square
        // of the number of descendants.
        for (int i = 0; i < childPois.size(); i++)
        {
          MapObject poi1 = childPois.elementAt(i);
          for (int j = i + 1; j < childPois.size(); j++)
          {
            MapObject poi2 = childPois.elementAt(j);
            if (poi1.getUuid().Equals(poi2.getUuid()))
            {
              log("Double included Poi:\n" + poi1 + " and \n" + poi2);
              valid = false;
              break;
            }
          }
          if (!valid)
          {
            break;
          }
        }

        VectorNS<Poi> childPoiClusters = new VectorNS<Poi>();
        foreach (UUID uuid in poiCluster.getDirectChildIds())
        {
          childPoiClusters.addElement((Poi)getMapObject(uuid));
        }

        foreach (MapObject description in childPoiClusters)
        {
          // Each direct child must name this cluster as its parent.
          if (!description.getParentId().Equals(poiCluster.getUuid()))
          {
            log("\ninvalid child parent relationship between \n   child: " + description + "\n   parent: " + poiCluster);
            valid = false;
            break;
          }
        }

        if (poiCluster.getParentId() != null)
        {
          MapObject mapObjectPoi = getMapObject(poiCluster.getParentId());
          if (mapObjectPoi == null)
          {
            valid = false;
          }
        }

        // For a cluster, the visited check comes after its own checks, so an invalid cluster logs
        // its content problems first.
        if (visitedUuids.contains(poiCluster.getUuid()))
        {
          log("Poi cluster is child of multiple elements: " + poiCluster);
          return false;
        }
        visitedUuids.add(poiCluster.getUuid());

        // Children are validated only when the cluster itself passed, and the first failing child
        // ends the walk.
        if (!valid)
        {
          ValderenLogger.error("invalid state of Poi/Cluster detected: " + poiCluster);
          poiCluster.printTree();
          return false;
        }

        foreach (MapObject poi in childPoiClusters)
        {
          if (!validateMapObject(poi, visitedUuids))
          {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Validates every object visible at the top cluster level, scanning the world in square chunks
    /// sized from the POI count. Example: 200000 POIs give 2 tiles and 90-degree chunks, so 1 row
    /// of latitude-start values below 90 twice, that is 2 rows by 4 columns. Every chunk is checked
    /// even after a failure, and one visited set spans the whole run.
    /// </summary>
    public virtual bool validateObjectStoreIntegrity()
    {
      bool valid = true;
      log("");

      int poiCount = mDatabaseMapper.getPoiCount();
      int maxClusterLevel = ClusterAddressCalculator.getMaxClusterLevel();

      VectorNS<Poi> chunkPois = new VectorNS<Poi>();

      int numberOfTiles = MathJava.max(1, poiCount / 80000);
      double chunkLatDimension = 180.0 / numberOfTiles;
      BoundingBox chunkBoundingBox = BoundingBox.withLatStartEndLonStartEnd(-90, -90 + chunkLatDimension - 0.000001, -180, -180 + chunkLatDimension - 0.000001);

      HashSet<UUID> visitedUuids = new HashSet<UUID>();

      while (chunkBoundingBox.getLatStart() < 90)
      {
        while (chunkBoundingBox.getLonStart() < 180)
        {
          // Reads at the maximum level with useClusters false and no category filter; the blob
          // tiles are used whenever hasClusterCache() is true.
          addPois(chunkPois, maxClusterLevel, chunkBoundingBox, null, false, false);

          foreach (MapObject poi in chunkPois)
          {
            if (!validateMapObject(poi, visitedUuids))
            {
              valid = false;
            }
          }

          chunkBoundingBox.move(0, chunkLatDimension);
          chunkPois.removeAllElements();
        }
        chunkBoundingBox.move(chunkLatDimension, 0);
        chunkBoundingBox.setLonStart(-180);
        chunkBoundingBox.setLonEnd(-180 + chunkLatDimension - 0.000001);
      }

      return valid;
    }

    public virtual void log(string msg)
    {
      log(msg, null);
    }

    /// <summary>
    /// Does nothing here, so every log call in this class has no effect unless a subclass overrides
    /// this method.
    /// </summary>
    public virtual void log(string msg, MapObject poi)
    {

    }

    public virtual void createIndices()
    {
      mDatabaseMapper.createIndices();
    }

    public virtual void dropIndices()
    {
      mDatabaseMapper.dropIndices();
    }

    public virtual void rewritePoiTable(BoundingBox boundingBox)
    {
      mDatabaseMapper.rewritePoiTable(boundingBox, this);
    }

    public virtual HashSet<UUID> getDirectChildIds(UUID uuid)
    {
      return mDatabaseMapper.getDirectChildIds(uuid);
    }

    public virtual void loadCompletely(MapObject mapObject)
    {
      mDatabaseMapper.loadCompletely(mapObject);
    }

    public virtual void deletePoiClustersAndResetPoiVisibility()
    {
      mDatabaseMapper.deletePoiClustersAndResetPoiVisibility(this);
    }

    /// <summary>
    /// With clustering on, the mapper update is followed by a full rebuild through
    /// performClustering. Otherwise the mapper is called with its first flag true and no rebuild
    /// happens. A missing mapper makes this a no-op.
    /// </summary>
    public virtual void updateScheme(IMapObjectProcessor preUpdateFilter)
    {
      if (mDatabaseMapper != null)
      {
        if (isClusteringEnabled())
        {
          mDatabaseMapper.updateScheme(false, false, preUpdateFilter);
          performClustering();
        }
        else
        {
          mDatabaseMapper.updateScheme(true, false, preUpdateFilter);
        }
      }
    }

    /// <summary>
    /// False without a mapper.
    /// </summary>
    public virtual bool updateSchemeRequired()
    {
      if (mDatabaseMapper == null)
      {
        return false;
      }
      return mDatabaseMapper.updateSchemeRequired();
    }

    public virtual bool getNeverUseClustercache()
    {
      return neverUseClustercache;
    }

    public virtual void setNeverUseClustercache(bool neverUseClustercache)
    {
      this.neverUseClustercache = neverUseClustercache;
    }

    public virtual bool getLoadPartially()
    {
      return loadPartially;
    }

    public virtual void setLoadPartially(bool loadPartially)
    {
      this.loadPartially = loadPartially;
    }
  }
}
