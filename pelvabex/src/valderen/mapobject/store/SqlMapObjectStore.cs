/*
 * Stores and queries map objects (points and point clusters) in a database through a mapper, and
 * keeps a multi-level cluster hierarchy in step as objects are saved or deleted. Reads go through
 * addPois, which either assembles per-tile results from a prebuilt blob cache backed by a small
 * in-memory tile cache, or runs point-index queries whose latest result is kept in a one-entry
 * query cache. Every save or delete clears that query cache, and saves and deletes of points also
 * adjust the hierarchy: a point merges into a nearby cluster, forms a new cluster, or leaves
 * behind a cluster that is dissolved when one child remains. Cluster edits collect in an object
 * cache keyed by UUID and are written back when that cache is cleared, which both clustering
 * updates do on entry and on exit. performClustering rebuilds all levels tile by tile, and
 * validateObjectStoreIntegrity checks the parent, child and count rules of the stored trees.
 */
using valderen.location;
using valderen.mapobject.clustering;
using valderen.mapobject.importer;
using valderen.mapobject.store.mapper;
using valderen.sql;
using valderen.util;
using java.lang;
using java.util;

using pelvabex.location;
using pelvabex.util;

namespace valderen.mapobject.store
{
	/// <summary>
	/// One instance acts as store, reader and writer, and all these roles share the caches below,
	/// so a save or delete through any of them clears the query cache for all of them.
	/// </summary>
	public class SqlMapObjectStore : ObjectJava, IMapObjectStore, ICloseable, IMapObjectWriter, IMapObjectReader
	{
	    /// <summary>
	    /// Most operations below are skipped when this is null; the mapper is built over the same
	    /// database object.
	    /// </summary>
	    public IDatabase mDatabase;
	    
	    /// <summary>
	    /// Created in the constructor over the same database; most methods also check it for null
	    /// before using it.
	    /// </summary>
	    public MapObjectSqlDatabaseMapperV2 mDatabaseMapper;
	    
	    /// <summary>
	    /// Write-back cache of objects edited during cluster updates, keyed by UUID.
	    /// getMapObject(uuid, true) and addToMapObjectCache fill it; clearMapObjectCache saves
	    /// every entry without further clustering and then empties it, so an object edited here
	    /// stays unsaved until the next flush.
	    /// </summary>
	    public HashMap<UUID, Poi> mMapObjectCache;
	    
	    /// <summary>
	    /// When true, addPois ignores the blob cluster cache whatever the caller passes for
	    /// useClusterCache.
	    /// </summary>
	    public bool neverUseClustercache;
	    
	    /// <summary>
	    /// Default for the loadPartially argument of addPois; initMembers sets it to true before
	    /// the constructor does anything else.
	    /// </summary>
	    public bool loadPartially;
	    
	    /// <summary>
	    /// Keyed by a string built from the cluster level and SQL fragments or the bounding box
	    /// text; it holds at most one entry because cacheMapObjectQuery clears it before every put.
	    /// </summary>
	    public HashMap<string, VectorNS<Poi>> mMapObjectQueryCache;
	    
	    /// <summary>
	    /// Category half of the tile-cache key, beside mTileCacheClusterLevel; only cacheTile and
	    /// getCachedTile use it, and the caller's vector is stored, not copied.
	    /// </summary>
	    public VectorNS<Integer> mMapObjectQueryCacheCategories;
	    
	    /// <summary>
	    /// Timing totals that benchmark resets, averages over its runs and prints.
	    /// </summary>
	    public long timeQuery;
	    
	    public long timeRead;
	    
	    public long timeInstantiate;
	    
	    public long timeCoordinate;
	    
	    /// <summary>
	    /// Per-tile results read from the blob cluster cache, keyed by cluster address; it holds at
	    /// most 8 tiles, all for the single level and category set recorded in the two key fields.
	    /// </summary>
	    public Hashtable<Long, VectorNS<Poi>> mTileCache;
	    
	    /// <summary>
	    /// -1 is below any level addPois looks up, since addPois replaces negative levels before
	    /// reading tiles, so no tile matches until cacheTile records a level.
	    /// </summary>
	    public int mTileCacheClusterLevel;
	    
	    /// <summary>
	    /// Checked by both clustering-update methods; when false, saves and deletes leave the
	    /// hierarchy untouched, and updateScheme does not run performClustering.
	    /// </summary>
	    public bool mIsClusteringEnabled;
	    
	    private void initMembers() {
	        loadPartially = true;
	    }
	    
	    public SqlMapObjectStore(IDatabase database) 
	    {
	        
	        initMembers();
	        mDatabase = database;
	        mMapObjectCache = new HashMap<UUID, Poi>();
	        mMapObjectQueryCache = new HashMap<string, VectorNS<Poi>>();
	        mTileCache = new Hashtable<Long, VectorNS<Poi>>();
	        mTileCacheClusterLevel = -1;
	        mDatabaseMapper = new MapObjectSqlDatabaseMapperV2(database);
	        mIsClusteringEnabled = true;
	    }
	    
	    public virtual bool isClusteringEnabled() {
	        return mIsClusteringEnabled;
	    }
	    
	    public virtual void setClusteringEnabled(bool clusteringEnabled) {
	        mIsClusteringEnabled = clusteringEnabled;
	    }
	    
	    public virtual IDatabase getDatabase() {
	        return mDatabase;
	    }
	    
	    /// <summary>
	    /// Stores one tile's objects for getCachedTile. A null or empty result is never cached, so
	    /// such tiles are read from the database again on every request. A call with a level or
	    /// category set different from the recorded key drops every cached tile and adopts the new
	    /// key, because the cache only holds one key at a time. Example: with level 5 and
	    /// categories {1,2} recorded, a call for level 6 clears all tiles before storing its own.
	    /// When 8 tiles are held, one is removed first: whichever key the Hashtable enumeration
	    /// yields first, which is unrelated to insertion order.
	    /// </summary>
	    public virtual void cacheTile(int clusterLevel, long clusterAddress, VectorNS<Poi> pois, VectorNS<Integer> categories) {
	        if (pois is  not null && pois.size() > 0) {
	            if (clusterLevel != mTileCacheClusterLevel || !CollectionHelper.areEquals(categories, mMapObjectQueryCacheCategories)) {
	                mTileCache.clear();
	                
	                mTileCacheClusterLevel = clusterLevel;
	                mMapObjectQueryCacheCategories = categories;
	            }
	            if (mTileCache.size() >= 8) {
	                mTileCache.remove(mTileCache.keys().nextElement());
	            }
	            mTileCache.put((Long) clusterAddress, pois);
	        }
	    }
	    
	    /// <summary>
	    /// Returns null unless both level and categories match the recorded key, compared with
	    /// CollectionHelper.areEquals, and also when the address has no stored tile. A hit returns
	    /// the cached vector instance itself.
	    /// </summary>
	    public virtual VectorNS<Poi> getCachedTile(int clusterLevel, long clusterAddress, VectorNS<Integer> categories) {
	        VectorNS<Poi> res = null;
	        if (mTileCacheClusterLevel == clusterLevel && CollectionHelper.areEquals(categories, mMapObjectQueryCacheCategories)) {
	            res = mTileCache.get((Long) clusterAddress);
	        }
	        return res;
	    }
	    
	    /// <summary>
	    /// Factory that opens or creates the database named by connectionString and wraps it in a
	    /// new store.
	    /// </summary>
	    public static SqlMapObjectStore openOrCreateSqliteDb(string connectionString) {
	        return new SqlMapObjectStore(valderen.sql.Database.openOrCreate(connectionString));
	    }
	    
	    /// <summary>
	    /// Both transaction helpers do nothing without a database and print and swallow any
	    /// exception, so callers such as createDbBlobCache carry on even if the transaction could
	    /// not begin or end.
	    /// </summary>
	    public virtual void beginTransaction() {
	        if (mDatabase is  not null) {
	            try {
	                mDatabase.beginTransaction();
	            }
	            catch (System.Exception ex) {
	                System.ExceptionEx.printStackTrace(ex);
	            }
	        }
	    }
	    
	    public virtual void endTransaction() {
	        if (mDatabase is  not null) {
	            try {
	                mDatabase.endTransaction(true);
	            }
	            catch (System.Exception ex) {
	                System.ExceptionEx.printStackTrace(ex);
	            }
	        }
	    }
	    
	    public virtual void clearMapObjectQueryCache() {
	        mMapObjectQueryCache.clear();
	    }
	    
	    public virtual void cacheMapObjectQuery(string sql, VectorNS<Poi> mapObjects) {
	        // Only one query result is ever kept: caching a new one discards the previous. A copy
	        // is cached, so later changes to the caller's vector do not change what a repeated
	        // query returns.
	        clearMapObjectQueryCache();
	        VectorNS<Poi> cached = new VectorNS<Poi>();
	        cached.addAll(mapObjects);
	        mMapObjectQueryCache.put(sql, cached);
	    }
	    
	    /// <summary>
	    /// Flushes the write-back cache: every cached object is saved in one transaction with
	    /// updateClustering false, which matters because these flushes run inside cluster updates
	    /// and must not start another one. Each save also clears the query cache. Only after saving
	    /// are the entries dropped.
	    /// </summary>
	    public virtual void clearMapObjectCache() {
	        saveOrUpdateMapObjects((Iterable<Poi>) mMapObjectCache.values(), true, false);
	        mMapObjectCache.clear();
	    }
	    
	    /// <summary>
	    /// Null is ignored. A later object with the same UUID replaces the earlier one, so the last
	    /// instance added is the one that gets flushed.
	    /// </summary>
	    public virtual void addToMapObjectCache(Poi mapObject) {
	        if (mapObject is  not null) {
	            mMapObjectCache.put(mapObject.getUuid(), mapObject);
	        }
	    }
	    
	    /// <summary>
	    /// False without a mapper, otherwise the mapper decides; the result is the default for
	    /// useClusterCache in addPois.
	    /// </summary>
	    public virtual bool hasClusterCache() {
	        if (mDatabaseMapper is null) {
	            return false;
	        }
	        return mDatabaseMapper.hasClusterCache();
	    }
	    
	    public virtual MapObject getMapObject(UUID uuid) {
	        return getMapObject(uuid, false);
	    }
	    
	    /// <summary>
	    /// The object cache is checked first, so an object edited during a cluster update is
	    /// returned with its unsaved changes; only on a miss is the mapper asked. With
	    /// cacheMapObject true, a loaded object is cached so later edits in the same update use
	    /// that instance and are flushed; a null result is not cached. A null UUID returns null,
	    /// which ends the parent walks in updateNameAndParents and modifyParentChildCount.
	    /// </summary>
	    public virtual MapObject getMapObject(UUID uuid, bool cacheMapObject) {
	        MapObject res = null;
	        if (uuid is  not null) {
	            res = mMapObjectCache.get(uuid);
	            if (res is null && mDatabaseMapper is  not null) {
	                res = mDatabaseMapper.getMapObject(uuid, this);
	                if (cacheMapObject) {
	                    addToMapObjectCache((Poi) res);
	                }
	            }
	        }
	        return res;
	    }
	    
	    /// <summary>
	    /// Passes null categories, which addPois hands to the mapper as is, unlike an empty list,
	    /// which makes addPois return with nothing added.
	    /// </summary>
	    public virtual VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, bool keepAllObjectsInOverlappingClusters) {
	        VectorNS<MapObject> res = new VectorNS<MapObject>();
	        addPois(res.toType<Poi>(), clusterLevel, boundingBox, null, keepAllObjectsInOverlappingClusters);
	        return res;
	    }
	    
	    public virtual VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories) {
	        VectorNS<MapObject> res = new VectorNS<MapObject>();
	        addPois(res.toType<Poi>(), clusterLevel, boundingBox, categories, true);
	        return res;
	    }
	    
	    /// <summary>
	    /// The addPois overloads fill in defaults in turn: useClusters true, then useClusterCache
	    /// from hasClusterCache(), then loadPartially from the field, all ending in the
	    /// eight-argument version. Results are appended to mapObjects; whatever it already holds
	    /// stays.
	    /// </summary>
	    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters) {
	        addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, true);
	    }
	    
	    /// <summary>
	    /// Prints query timings for one fixed search area. The distance starts at 0.0125 and
	    /// doubles after each of 11 iterations, but queries run only at iteration index 6, where
	    /// the distance is 0.0125 × 2^6 = 0.8. There the same category query runs 8 times with
	    /// automatic cluster level, cluster use, cluster cache and partial loading, clearing the
	    /// results between runs.
	    /// </summary>
	    public virtual void benchmark() {
	        Coordinate searchCenter = new Coordinate(48.180863, 16.263474, 0);
	        double distance = 0.0125;
	        VectorNS<Poi> res = new VectorNS<Poi>();
	        System.SystemJava.out2.println(" ");
	        System.SystemJava.out2.println(" ");
	        System.SystemJava.out2.println(">>>>>>>>>>>>>>>>>>>>>>>>> start query test on " + mDatabase.getDbFilename());
	        VectorNS<Integer> categories = new VectorNS<Integer>();
	        categories.addElement((Integer) OsmCategories.getInstance().NATURAL_PEAK.getCategory());
	        categories.addElement((Integer) OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory());
	        categories.addElement((Integer) OsmCategories.getInstance().PLACE_CITY.getCategory());
	        categories.addElement((Integer) OsmCategories.getInstance().PLACE_TOWN.getCategory());
	        categories.addElement((Integer) OsmCategories.getInstance().PLACE_VILLAGE.getCategory());
	        int iterationTotal = 11;
	        for (int iteration = 0; iteration < iterationTotal; iteration++) {
	            if (iteration == 6) {
	                timeQuery = 0;
	                timeRead = 0;
	                timeInstantiate = 0;
	                timeCoordinate = 0;
	                BoundingBox boundingBox = new valderen.location.BoundingBox(searchCenter, distance);
	                int i = 8;
	                for (int j = 0; j < i; j++) {
	                    System.SystemJava.out2.println("iteration " + (iteration + 1) + "." + j + "/" + iterationTotal);
	                    addPois(res, -1, boundingBox, categories, true, true, true, true);
	                    res.clear();
	                    // The timers are zeroed after the first run, so its one-off costs, such as
	                    // filling the tile cache, drop out of the totals.
	                    if (j == 0) {
	                        timeQuery = 0;
	                        timeRead = 0;
	                        timeInstantiate = 0;
	                        timeCoordinate = 0;
	                    }
	                }
	                timeQuery /= i;
	                timeRead /= i;
	                timeInstantiate /= i;
	                timeCoordinate /= i;
	                System.SystemJava.out2.println(">>> query: " + timeQuery + "ms, read: " + timeRead + "ms, instantiate: " + timeInstantiate + "ms, coord: " + timeCoordinate + "ms, all: " + (timeQuery + timeRead + timeInstantiate) + "ms");
	            }
	            distance *= 2;
	            System.SystemJava.out2.println(" ");
	        }
	    }
	    
	    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters) {
	        addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, useClusters, hasClusterCache());
	    }
	    
	    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters, bool useClusterCache) {
	        addPois(mapObjects, clusterLevel, boundingBox, categories, keepAllObjectsInOverlappingClusters, useClusters, useClusterCache, loadPartially);
	    }
	    
	    /// <summary>
	    /// Appends the objects visible at clusterLevel inside boundingBox. An empty category list
	    /// returns at once with nothing added, while null is passed on to the mapper. A negative
	    /// level is replaced by the optimal level for the box. Any exception is printed and
	    /// swallowed, so mapObjects may then hold a partial result.
	    /// </summary>
	    public virtual void addPois(VectorNS<Poi> mapObjects, int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool keepAllObjectsInOverlappingClusters, bool useClusters, bool useClusterCache, bool loadPartially) {
	        bool debug = false;
	        if (categories != null && categories.size() == 0) {
	            return;
	        }
	        if (neverUseClustercache) {
	            useClusterCache = false;
	        }
	        if (mDatabase != null && mDatabaseMapper != null) {
	            try {
	                long debugTime = System.SystemJava.currentTimeMillis();
	                if (clusterLevel < 0) {
	                    clusterLevel = ClusterAddressCalculator.getOptimalClusterLevelFor(boundingBox);
	                }
	                // Cluster-cache path, reading prebuilt per-tile blobs. Each address set gives
	                // start values and a range, and the loop visits start, start+1 up to
	                // start+range, which is range+1 tiles. Example: start 40 with range 2 reads
	                // tiles 40, 41 and 42.
	                if (useClusterCache) {
	                    VectorNS<ClusterAddressSet> addressRangesHor = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
	                    foreach (ClusterAddressSet currentAddressRange in addressRangesHor) {
	                        foreach (long currentValue in currentAddressRange.mAddressStartValues) {
	                            int currentOffset = currentAddressRange.mAddressRange;
	                            long currentValueWithOffset = currentValue;
	                            while (currentOffset >= 0) {
	                                int debugCount = mapObjects.size();
	                                long debugTimeCurrentStart = System.SystemJava.currentTimeMillis();
	                                // The in-memory tile cache is tried first; on a miss the tile
	                                // is read into a fresh vector so that only this tile's objects
	                                // are cached, not everything already in mapObjects.
	                                VectorNS<Poi> tileVectorNS = getCachedTile(clusterLevel, currentValueWithOffset, categories);
	                                if (tileVectorNS != null) {
	                                    mapObjects.insertElements(tileVectorNS);
	                                }
	                                else {
	                                    VectorNS<Poi> tmp = new VectorNS<Poi>();
	                                    mDatabaseMapper.addMapObjectsFromDbBlobCache(tmp, clusterLevel, currentValueWithOffset, categories, this);
	                                    mapObjects.insertElements(tmp);
	                                    cacheTile(clusterLevel, currentValueWithOffset, tmp, categories);
	                                }
	                                long debugTimeCurrentEnd = System.SystemJava.currentTimeMillis();
	                                if (debug) {
	                                    System.SystemJava.out2.println(mDatabase.getDbFilename() + ": reading cluster cache for cluster " + clusterLevel + "/" + currentValueWithOffset + ": " + (debugTimeCurrentEnd - debugTimeCurrentStart) + "ms, read pois: " + (mapObjects.size() - debugCount) + (tileVectorNS != null ? " using tile cache" : ""));
	                                }
	                                currentOffset--;
	                                currentValueWithOffset += 1;
	                            }
	                        }
	                    }
	                }
	                else {
	                    // A query result is cached only when the target started empty:
	                    // cacheMapObjectQuery copies the whole vector, so a prefilled vector would
	                    // store the caller's earlier objects under this key and hand them back on
	                    // a repeat.
	                    bool cacheResultForQuery = mapObjects.size() == 0;
	                    if (useClusters) {
	                        VectorNS<ClusterAddressSet> hilbertClusterAddressRangesHor = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
	                        // The key combines level, the address-range fragment and the category
	                        // fragment, so any change of level, area or categories misses the
	                        // one-entry cache.
	                        string sqlQuery = clusterLevel + SqlHelper.betweenClusterAddressFragment("ClusterAddresses", hilbertClusterAddressRangesHor) + SqlHelper.inFragment("Categories", categories);
	                        VectorNS<Poi> tmp = mMapObjectQueryCache.get(sqlQuery);
	                        // A hit appends the contents of the cached copy; the copy stays in the
	                        // cache for the next repeat.
	                        if (tmp != null) {
	                            mapObjects.addAll(tmp);
	                        }
	                        else {
	                            mDatabaseMapper.addMapObjectsFromPointIndex(mapObjects, clusterLevel, hilbertClusterAddressRangesHor, categories, loadPartially, this);
	                            if (cacheResultForQuery) {
	                                cacheMapObjectQuery(sqlQuery, mapObjects);
	                            }
	                        }
	                    }
	                    else {
	                        // Without clusters the key uses the bounding box text instead of
	                        // address ranges, and the mapper queries the box directly.
	                        string sqlQuery = clusterLevel + "_BoundingBox_" + boundingBox.ToString() + SqlHelper.inFragment("Categories", categories);
	                        VectorNS<Poi> tmp = mMapObjectQueryCache.get(sqlQuery);
	                        if (tmp != null) {
	                            mapObjects.addAll(tmp);
	                        }
	                        else {
	                            mDatabaseMapper.addMapObjectsFromPointIndex(mapObjects, clusterLevel, boundingBox, categories, loadPartially, this);
	                            if (cacheResultForQuery) {
	                                cacheMapObjectQuery(sqlQuery, mapObjects);
	                            }
	                        }
	                    }
	                }
	                long debugTimeRead = System.SystemJava.currentTimeMillis();
	                if (debug) {
	                    System.SystemJava.out2.println(mDatabase.getDbFilename() + ": executing query took: " + (debugTimeRead - debugTime) + "ms, read pois: " + (mapObjects.size()));
	                }
	            }
	            catch (System.Exception ex) {
	                System.ExceptionEx.printStackTrace(ex);
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Turns a phrase into a prefix search pattern: it splits on spaces and newlines, appends
	    /// '*' to each piece and joins the pieces with single spaces. Example: "alpine hut" becomes
	    /// "alpine* hut*".
	    /// </summary>
	    public virtual string createSearchPattern(string str) {
	        StringBuilder buffy = new StringBuilder();
	        string[] split = StringHelper.split(str, ' ', '\n');
	        for (int i = 0; i < split.Length; i++) {
	            if (i > 0) {
	                buffy.append(" ");
	            }
	            buffy.append(split[i]).append("*");
	        }
	        return buffy.ToString();
	    }
	    
	    /// <summary>
	    /// The mapper searches with the prefix pattern; the results are then ordered by PoiSorter
	    /// using the search centre and the raw input with every '*' removed.
	    /// </summary>
	    public virtual VectorNS<MapObject> getMapObjects(string searchPattern, Coordinate searchCenter) {
	        VectorNS<MapObject> res = mDatabaseMapper.getMapObjects(createSearchPattern(searchPattern), 0, searchCenter, this);
	        PoiSorter poiSorter = new PoiSorter();
	        string str = System.StringEx.replace(searchPattern, "*", "");
	        res = poiSorter.sort(res, searchCenter, str);
	        return res;
	    }
	    
	    public virtual void saveOrUpdateMapObject(Poi mapObject) {
	        saveOrUpdateMapObject(mapObject, true);
	    }
	    
	    /// <summary>
	    /// Saves one object in its own transaction and, when updateClustering is true, keeps the
	    /// hierarchy in step. The query cache is cleared first because any cached result may now be
	    /// out of date.
	    /// </summary>
	    public virtual void saveOrUpdateMapObject(Poi mapObject, bool updateClustering) {
	        clearMapObjectQueryCache();
	        bool debugPositionDirty = false;
	        bool debugAlreadyStored = false;
	        if (mDatabase != null) {
	            mDatabase.beginTransaction();
	        }
	        if (mDatabaseMapper != null && mDatabase != null) {
	            // Both flags are read before the mapper saves, so the decision below uses the
	            // object's state on entry; without a mapper or database they stay false, and the
	            // branch below then treats the object as new.
	            debugAlreadyStored = mapObject.isAlreadyStoredInDatabase();
	            debugPositionDirty = mapObject.isPositionDirty();
	            mDatabaseMapper.saveOrUpdateMapObject(mapObject);
	        }
	        // Cases: a new object is only added to clustering; a stored object whose position
	        // changed is removed and then added again; a stored object with an unchanged position
	        // leaves the hierarchy as it is.
	        if (updateClustering) {
	            if (debugPositionDirty || !debugAlreadyStored) {
	                if (debugAlreadyStored) {
	                    if (debugPositionDirty) {
	                        updateClusteringRemovingPoi(mapObject);
	                    }
	                }
	                updateClusteringAddingPoi(mapObject);
	            }
	        }
	        if (mDatabase != null) {
	            mDatabase.endTransaction(true);
	        }
	    }
	    
	    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects) {
	        saveOrUpdateMapObjects(mapObjects, true);
	    }
	    
	    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction) {
	        saveOrUpdateMapObjects(mapObjects, wrapInTransaction, true);
	    }
	    
	    /// <summary>
	    /// With wrapInTransaction true the whole batch runs inside one outer transaction, and each
	    /// object's save still begins and ends its own transaction inside it. A null collection or
	    /// a missing database does nothing.
	    /// </summary>
	    public virtual void saveOrUpdateMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction, bool updateClustering) {
	        if (mDatabase != null && mapObjects != null) {
	            if (wrapInTransaction) {
	                mDatabase.beginTransaction();
	            }
	            foreach (Poi mapObject in mapObjects) {
	                saveOrUpdateMapObject(mapObject, updateClustering);
	            }
	            if (wrapInTransaction) {
	                mDatabase.endTransaction(true);
	            }
	        }
	    }
	    
	    public virtual void deleteMapObject(MapObject mapObject) {
	        deleteMapObject(mapObject, true);
	    }
	    
	    /// <summary>
	    /// Deletes every descendant of cluster depth first, so nested clusters are emptied before
	    /// they are deleted themselves. Deletion goes straight to the mapper, so these children get
	    /// no clustering update and are not removed from the object cache.
	    /// </summary>
	    public virtual void deletePoiClusterChilds(PoiCluster cluster, bool updateClustering, bool wrapInTransaction) {
	        if (cluster != null && mDatabase != null && mDatabaseMapper != null) {
	            mDatabase.beginTransaction();
	            cluster.loadChildren(false);
	            foreach (MapObject childElement in cluster.getDirectChilds()) {
	                if (childElement.getType() == MapObject.MetaType.POICLUSTER) {
	                    deletePoiClusterChilds((PoiCluster) childElement, updateClustering, false);
	                }
	                mDatabaseMapper.deleteMapObject(childElement);
	            }
	            mDatabase.endTransaction(true);
	        }
	    }
	    
	    public virtual void deleteMapObject(MapObject mapObject, bool updateClustering) {
	        deleteMapObject(mapObject, updateClustering, true);
	    }
	    
	    /// <summary>
	    /// Clears the query cache, deletes cluster descendants first when asked, then deletes the
	    /// object itself. alreadyStored is read before the delete so that only objects that were in
	    /// the database trigger a clustering update, and only points and clusters do. The object is
	    /// removed from the object cache in every case, so a later flush cannot write it back.
	    /// </summary>
	    public virtual void deleteMapObject(MapObject mapObject, bool updateClustering, bool deleteClusterChildsRecursively) {
	        clearMapObjectQueryCache();
	        if (mDatabaseMapper != null) {
	            if (deleteClusterChildsRecursively && mapObject.getType() == MapObject.MetaType.POICLUSTER) {
	                deletePoiClusterChilds((PoiCluster) mapObject, updateClustering, true);
	            }
	            bool alreadyStored = mapObject.isAlreadyStoredInDatabase();
	            mDatabaseMapper.deleteMapObject(mapObject);
	            if (updateClustering) {
	                if (alreadyStored) {
	                    if ((mapObject.getType() == MapObject.MetaType.POI || mapObject.getType() == MapObject.MetaType.POICLUSTER)) {
	                        updateClusteringRemovingPoi(mapObject);
	                    }
	                }
	            }
	        }
	        mMapObjectCache.remove(mapObject.getUuid());
	    }
	    
	    public virtual void deleteMapObjects(Iterable<Poi> mapObjects) {
	        deleteMapObjects(mapObjects, true);
	    }
	    
	    public virtual void deleteMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction) {
	        deleteMapObjects(mapObjects, wrapInTransaction, true);
	    }
	    
	    /// <summary>
	    /// Each object goes through deleteMapObject with recursive deletion of cluster children
	    /// switched on.
	    /// </summary>
	    public virtual void deleteMapObjects(Iterable<Poi> mapObjects, bool wrapInTransaction, bool updateClustering) {
	        if (mDatabase != null) {
	            if (wrapInTransaction) {
	                mDatabase.beginTransaction();
	            }
	            foreach (MapObject mapObject in mapObjects) {
	                deleteMapObject(mapObject, updateClustering);
	            }
	            if (wrapInTransaction) {
	                mDatabase.endTransaction(true);
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Builds the blob cluster cache that the cluster-cache path of addPois reads. For every
	    /// level from 0 to the maximum and each address start value covering boundingBox, the
	    /// objects of that start value's whole address range are loaded and saved as one blob under
	    /// the start value. Ranges with no objects are not saved. Everything runs in one
	    /// transaction through the exception-swallowing helpers.
	    /// </summary>
	    public virtual void createDbBlobCache(BoundingBox boundingBox) {
	        beginTransaction();
	        mDatabaseMapper.createDbBlobTables();
	        for (int clusterLevel = 0; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++) {
	            VectorNS<ClusterAddressSet> addressRanges = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
	            VectorNS<Poi> tmp = new VectorNS<Poi>();
	            foreach (ClusterAddressSet addressRange in addressRanges) {
	                foreach (long currentValue in addressRange.mAddressStartValues) {
	                    tmp.clear();
	                    mDatabaseMapper.addMapObjects(tmp, clusterLevel, currentValue, addressRange.mAddressRange, this);
	                    if (tmp.size() > 0) {
	                        mDatabaseMapper.saveDbBlobClusterCache(clusterLevel, currentValue, tmp);
	                    }
	                }
	            }
	            System.SystemJava.out2.println("Cluster level " + clusterLevel);
	        }
	        endTransaction();
	    }
	    
	    public virtual IMapObjectReader getMapObjectReader() {
	        return this;
	    }
	    
	    public virtual IMapObjectWriter getMapObjectWriter() {
	        return this;
	    }
	    
	    public virtual bool isDbOpen() {
	        return mDatabase != null && mDatabase.isOpen();
	    }
	    
	    /// <summary>
	    /// Closing a missing or already closed database does nothing.
	    /// </summary>
	    public virtual void close() {
	        if (isDbOpen()) {
	            mDatabase.close();
	        }
	    }
	    
	    /// <summary>
	    /// Clusters pois into level clusterLevel inside boundingBox. The box is widened by that
	    /// level's cluster distance on every side so objects just outside it that are already
	    /// visible at the level take part. Those existing objects are fed to the strategy without
	    /// checks, change tracking is then switched on, and only then are the new points added with
	    /// checks, so the tracked changes come from the new points. Null or empty pois do nothing.
	    /// </summary>
	    public virtual void updateClusterLevelAreaWithPois(int clusterLevel, BoundingBox boundingBox, VectorNS<Poi> pois, ClusterStrategyGreedy clusterStrategy, bool updateHigherClusterLevels) {
	        if (pois != null && pois.size() > 0) {
	            int currentClusterLevel = clusterLevel;
	            double currentClusterDistance = ClusterAddressCalculator.ClusterDistanceForLevel[clusterLevel];
	            BoundingBox currentClusterBoundingBox = BoundingBox.withLatStartEndLonStartEnd(boundingBox.getLatStart() - currentClusterDistance, boundingBox.getLatEnd() + currentClusterDistance, boundingBox.getLonStart() - currentClusterDistance, boundingBox.getLonEnd() + currentClusterDistance);
	            VectorNS<Poi> existingPois = new VectorNS<Poi>();
	            // Existing objects are read with no category list, no clusters, no cluster cache
	            // and without partial loading.
	            addPois(existingPois, clusterLevel, currentClusterBoundingBox, null, false, false, false, false);
	            clusterStrategy.startClusteringWith(currentClusterDistance);
	            clusterStrategy.addPoisWithoutClusterCheck(existingPois);
	            clusterStrategy.setTrackingChanges(true);
	            clusterStrategy.addPoisWithClusterCheck((Iterable<Poi>) pois, true, true, clusterLevel);
	            // now cleanup!
	            Collection<Poi> modifiedClusterPois = clusterStrategy.getAddedOrUpdatedPois();
	            Collection<Poi> mergedPois = clusterStrategy.getMergedPois();
	            // Added or updated points get this level's cluster index from their position, and
	            // merged points are hidden from this level upward. Both groups are saved without a
	            // transaction of their own and without incremental clustering, leaving the
	            // transaction to the caller.
	            foreach (Poi modifiedPoi in modifiedClusterPois) {
	                modifiedPoi.updateClusterIndexForLevelWithPosition(currentClusterLevel);
	            }
	            foreach (MapObject mergedPoi in mergedPois) {
	                mergedPoi.hideMapObjectFromClusterLevelAndAbove(currentClusterLevel);
	            }
	            saveOrUpdateMapObjects((Iterable<Poi>) modifiedClusterPois, false, false);
	            saveOrUpdateMapObjects((Iterable<Poi>) mergedPois, false, false);
	        }
	    }
	    
	    /// <summary>
	    /// Rebuilds the whole hierarchy in one transaction: after the reset below, each level from
	    /// 1 upward is built by clustering the objects visible one level below. The world is cut
	    /// into square tiles whose side is 180 divided by a tile count of poiCount / 500000, at
	    /// least 1, and that count is divided by 16 after each level, so higher levels use fewer,
	    /// larger tiles.
	    /// </summary>
	    public virtual void performClustering() {
	        mDatabase.beginTransaction();
	        // drop the cluster table
	        mDatabaseMapper.deleteAllClusters();
	        // set the cluster indices of the pois to level 0
	        mDatabaseMapper.setPoiVisibilityToLevel0();
	        int poiCount = mDatabaseMapper.getPoiCount();
	        int clusterBoundaryCountOfToProcessInParallel = System.MathJava.max(1, poiCount / 500000);
	        ClusterStrategyGreedy clusterStrategy = new ClusterStrategyGreedy();
	        clusterStrategy.setCheckForDuplicates(true);
	        for (int clusterLevel = 1; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++) {
	            VectorNS<Poi> poisAcrossBoundary = new VectorNS<Poi>();
	            // Example: 1,200,000 points give a count of 2, so tiles are 90 degrees on each
	            // side: 2 rows by 4 columns, and debugCounterMax is (180/90) × 360/90 = 8. The
	            // next level uses max(1, 2/16) = 1, giving 180-degree tiles in 1 row by 2 columns.
	            double heightHemisphere = 180.0 / ((double) clusterBoundaryCountOfToProcessInParallel);
	            // Each tile ends 0.000001 short of the next tile's start, so neighbouring tiles do
	            // not share an edge value.
	            BoundingBox tmpBoundingBox = BoundingBox
	                    .withLatStartEndLonStartEnd(-90, -90 + heightHemisphere - 0.000001, -180, -180 + heightHemisphere - 0.000001);
	            int debugCounter = 1;
	            int debugCounterMax = (int) ((180.0 / heightHemisphere) * 360 / heightHemisphere);
	            while (tmpBoundingBox.getLatStart() < 90) {
	                while (tmpBoundingBox.getLonStart() < 180) {
	                    System.SystemJava.out2.println("clustering level " + clusterLevel + ", processing tile " + (debugCounter++) + "/" + debugCounterMax);
	                    // Reads the objects visible one level below inside this tile and clusters
	                    // them into the current level; the vector is emptied afterwards so the
	                    // next tile starts clean.
	                    addPois(poisAcrossBoundary, clusterLevel - 1, tmpBoundingBox, null, false, false, false, false);
	                    updateClusterLevelAreaWithPois(clusterLevel, tmpBoundingBox, poisAcrossBoundary, clusterStrategy, false);
	                    // The inner loop steps longitude across one row; the outer loop then moves
	                    // one row up in latitude and resets longitude to start at -180.
	                    tmpBoundingBox.move(0, heightHemisphere);
	                    poisAcrossBoundary.removeAllElements();
	                }
	                tmpBoundingBox.move(heightHemisphere, 0);
	                tmpBoundingBox.setLonStart(-180);
	                tmpBoundingBox.setLonEnd(-180 + heightHemisphere - 0.000001);
	            }
	            clusterBoundaryCountOfToProcessInParallel = System.MathJava.max(1, clusterBoundaryCountOfToProcessInParallel / 16);
	        }
	        mDatabase.endTransaction(true);
	    }
	    
	    /// <summary>
	    /// Renames the cluster and each ancestor up to the root; the walk ends when a parent id is
	    /// null or no parent is found. Each ancestor is fetched with caching on, so its renamed
	    /// instance is saved at the next clearMapObjectCache.
	    /// </summary>
	    public virtual void updateNameAndParents(PoiCluster poiCluster) {
	        while (poiCluster != null) {
	            poiCluster.updateName(true);
	            poiCluster = (PoiCluster) getMapObject(poiCluster.getParentId(), true);
	        }
	    }
	    
	    /// <summary>
	    /// Adds parentChildCountChange to the overall child count of every ancestor of poi, not to
	    /// poi itself, stopping at the root or at a parent that cannot be loaded. Example: a point
	    /// under cluster A under cluster B with change +1 raises A and B by 1 each. Ancestors are
	    /// cached so the new counts are flushed.
	    /// </summary>
	    public virtual void modifyParentChildCount(MapObject poi, int parentChildCountChange) {
	        while (poi != null && poi.getParentId() != null) {
	            PoiCluster parent = (PoiCluster) getMapObject(poi.getParentId(), true);
	            if (parent == null) {
	                return;
	            }
	            parent.addOverallChildCount(parentChildCountChange);
	            poi = parent;
	        }
	    }
	    
	    public virtual void updateClusteringAddingPoi(Poi poi) {
	        updateClusteringAddingPoi(poi, 0);
	    }
	    
	    /// <summary>
	    /// Inserts poi into the hierarchy one level at a time above poiClusterLevel until it merges
	    /// with something. At each level the candidates are the objects visible there within that
	    /// level's cluster distance of poi. The object cache is flushed before and after, so the
	    /// edits collected here are saved at the end.
	    /// </summary>
	    public virtual void updateClusteringAddingPoi(Poi poi, int poiClusterLevel) {
	        if (mIsClusteringEnabled) {
	            log("\n>update clustering adding poi: " + poi + " at clusterlevel: " + poiClusterLevel);
	            clearMapObjectCache();
	            VectorNS<Poi> candidatePois = new VectorNS<Poi>();
	            for (int clusterLevel = poiClusterLevel + 1; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++) {
	                log("   cluster level " + clusterLevel + ": ");
	                double maxClusterBoundary = ClusterAddressCalculator.ClusterDistanceForLevel[clusterLevel];
	                BoundingBox boundingBox = new valderen.location.BoundingBox(poi.getPosition().getCoordinate(), maxClusterBoundary);
	                candidatePois.clear();
	                addPois(candidatePois, clusterLevel, boundingBox, null, false, false, false, false);
	                // Three cases follow. A: nothing is near, so poi becomes visible at this level
	                // and the loop climbs to the next. B: the nearest object is a cluster not
	                // visible one level below, so poi joins it. C: otherwise a new cluster is made
	                // from poi and the nearest object. B and C both end the loop.
	                Poi nearestPoi = PoiGrid.getNearestPoi(poi, candidatePois, maxClusterBoundary, true);
	                if (nearestPoi is  null) {
	                    poi.updateClusterIndexForLevelWithPosition(clusterLevel);
	                    addToMapObjectCache(poi);
	                    log("A: no pois within range, just updating cluster index.");
	                }
	                else if (nearestPoi.getType() == MapObject.MetaType.POICLUSTER && nearestPoi.getClusterIndexForLevel(clusterLevel - 1) < 0) {
	                    PoiCluster poiCluster = (PoiCluster) nearestPoi;
	                    log("B: merging with nearby poi cluster: " + poiCluster, poiCluster);
	                    // Checked before addDirectChild, so ancestor counts go up only when poi
	                    // was not already a direct child and a repeated insert is not counted
	                    // twice.
	                    bool directChildWasAlreadyA = poiCluster.getDirectChildIds() is  not null && poiCluster
	                        .getDirectChildIds().contains(poi.getUuid());
	                    poiCluster.addDirectChild(poi, true);
	                    poi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);
	                    if (!directChildWasAlreadyA) {
	                        modifyParentChildCount(poi, 1);
	                    }
	                    addToMapObjectCache(poi);
	                    addToMapObjectCache(poiCluster);
	                    updateNameAndParents(poiCluster);
	                    log("    merged cluster: " + poiCluster, poiCluster);
	                    break;
	                }
	                else {
	                    PoiCluster newPoiCluster = new PoiCluster();
	                    UUID parentId = nearestPoi.getParentId();
	                    log("C creating new cluster and merging with nearby poi/cluster: " + nearestPoi, nearestPoi);
	                    // C1: the new cluster takes the nearest object's place under its parent,
	                    // holding both the nearest object and poi, and modifyParentChildCount
	                    // raises the counts of the parent's ancestors by 1. The new cluster gets
	                    // the parent id even when that parent cannot be loaded.
	                    if (parentId is  not null) {
	                        PoiCluster parentCluster = (PoiCluster) getMapObject(parentId, true);
	                        log("   C1 nearest poi has a parent => replace nearby poi with newly created cluster and update child counts");
	                        log("   parent cluster before modification: " + parentCluster, parentCluster);
	                        if (parentCluster is  not null) {
	                            parentCluster.removeDirectChild((MapObject) nearestPoi);
	                            newPoiCluster.addDirectChild(nearestPoi, true);
	                            newPoiCluster.addDirectChild(poi, true);
	                            newPoiCluster.updateName();
	                            parentCluster.addDirectChild((Poi) newPoiCluster);
	                            addToMapObjectCache(parentCluster);
	                            modifyParentChildCount(parentCluster, 1);
	                        }
	                        newPoiCluster.setParentId(parentId);
	                        log("   parent cluster after modification: " + parentCluster, parentCluster);
	                    }
	                    else {
	                        newPoiCluster.addDirectChild(nearestPoi, true);
	                        newPoiCluster.addDirectChild(poi, true);
	                        log("   C2 nearest poi has no parent => just add the POIs to the new cluster");
	                    }
	                    // update cluster addresses
	            
	                    for (int clusterLevelUpdate = clusterLevel; clusterLevelUpdate <= ClusterAddressCalculator.getMaxClusterLevel() && nearestPoi.getClusterIndexForLevel(clusterLevelUpdate) >= 0; clusterLevelUpdate++) {
	                        newPoiCluster.updateClusterIndexForLevelWithPosition(clusterLevelUpdate);
	                    }
	                    nearestPoi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);
	                    poi.hideMapObjectFromClusterLevelAndAbove(clusterLevel);
	                    addToMapObjectCache(poi);
	                    addToMapObjectCache(nearestPoi);
	                    addToMapObjectCache(newPoiCluster);
	                    updateNameAndParents(newPoiCluster);
	                    log("   resulting new cluster: " + newPoiCluster, newPoiCluster);
	                    break;
	                }
	            }
	            clearMapObjectCache();
	        }
	    }
	    
	    /// <summary>
	    /// Takes poi out of its parent cluster. A cluster left with a single child is dissolved and
	    /// that child takes the cluster's place under the grandparent. The object cache is flushed
	    /// before and after, so the edits are saved at the end.
	    /// </summary>
	    public virtual void updateClusteringRemovingPoi(MapObject poi) {
	        if (mIsClusteringEnabled) {
	            log("\n>update clustering removing poi: " + poi);
	            clearMapObjectCache();
	            // The +1 turns the level where poi first appears into the level just above it; a
	            // negative first visible level fails the check below and only logs.
	            int firstVisibleClusterLevel = poi.getFirstVisibleClusterLevel() + 1;
	            log("first visible cluster level: " + (firstVisibleClusterLevel - 1));
	            if (firstVisibleClusterLevel > 0) {
	                // With no parent id, getMapObject returns null and nothing changes.
	                PoiCluster parent = (PoiCluster) getMapObject(poi.getParentId(), true);
	                if (parent is  not null) {
	                    log("parent cluster before modification: " + parent, parent);
	                    parent.removeDirectChild(poi, true);
	                    // Dissolve: ancestors above the parent lose one count, the parent is
	                    // unlinked from its own parent and from the remaining child, and the child
	                    // becomes visible at each level above poi's first visible level where the
	                    // parent was visible.
	                    if (parent.getDirectChildCount() == 1) {
	                        Poi remainingChild = (Poi) getMapObject(parent.getDirectChildIds().iterator().next(), true);
	                        PoiCluster parentOfParent = (PoiCluster) getMapObject(parent.getParentId(), true);
	                        modifyParentChildCount(parent, -1);
	                        if (parentOfParent is  not null) {
	                            parentOfParent.removeDirectChild((MapObject) parent);
	                        }
	                        parent.removeDirectChild((MapObject) remainingChild, true);
	                        for (int i = firstVisibleClusterLevel; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++) {
	                            if (parent.getClusterIndexForLevel(i) >= 0) {
	                                remainingChild.updateClusterIndexForLevelWithPosition(i);
	                            }
	                        }
	                        // Deleted without clustering update, so this method is not entered
	                        // again, and without recursive child deletion, so the remaining child
	                        // survives; deleteMapObject also removes the parent from the object
	                        // cache so the final flush does not save it again.
	                        deleteMapObject(parent, false, false);
	                        if (parentOfParent is  not null) {
	                            parentOfParent.addDirectChild(remainingChild, true);
	                            addToMapObjectCache(parentOfParent);
	                            addToMapObjectCache(remainingChild);
	                            updateNameAndParents(parentOfParent);
	                        }
	                    }
	                    else {
	                        // Otherwise the parent stays; its ancestors lose one count and the
	                        // parent chain is renamed.
	                        modifyParentChildCount(parent, -1);
	                        addToMapObjectCache(parent);
	                        updateNameAndParents(parent);
	                    }
	                    log("parent cluster after modification: " + parent, parent);
	                }
	            }
	            else {
	                log("invalid map object visibility!");
	            }
	            clearMapObjectCache();
	        }
	    }
	    
	    /// <summary>
	    /// Checks one object and, for a valid cluster, each direct child recursively. A point needs
	    /// no direct children, an overall count of exactly 1, visibility at level 0 and a loadable
	    /// parent if it names one. A cluster needs more than one child by count and by collected
	    /// points, no visibility at level 0, an overall count equal to its collected points and at
	    /// least its direct count, a direct count equal to its id set, no duplicate points,
	    /// children naming it as parent and a loadable parent. visitedUuids is shared, so an object
	    /// reached twice fails.
	    /// </summary>
	    public virtual bool validateMapObject(MapObject mapObject, HashSet<UUID> visitedUuids) {
	        if (mapObject.getType() == MapObject.MetaType.POI) {
	            Poi poi = (Poi) mapObject;
	            if (poi.getDirectChildCount() != 0 || poi.getOverallChildCount() != 1 || poi.getClusterIndexForLevel(0) < 0) {
	                log("Invalid poi: " + poi);
	                return false;
	            }
	            if (poi.getParentId() is  not null) {
	                PoiCluster parentCluster = (PoiCluster) getMapObject(poi.getParentId());
	                if (parentCluster is  null) {
	                    log("Parent of poi is missing in db or not a cluster: " + poi);
	                    return false;
	                }
	            }
	            if (visitedUuids.contains(poi.getUuid())) {
	                log("Poi is child of multiple elements: " + poi);
	                return false;
	            }
	            visitedUuids.add(poi.getUuid());
	        }
	        else if (mapObject.getType() == MapObject.MetaType.POICLUSTER) {
	            PoiCluster poiCluster = (PoiCluster) mapObject;
	            VectorNS<Poi> childPois = poiCluster.getChildPois(int.MaxValue);
	            bool valid = true;
	            if (poiCluster.getOverallChildCount() <= 1 || childPois.size() <= 1) {
	                log("poi cluster has less than 2 children");
	                valid = false;
	            }
	            if (poiCluster.getClusterIndexForLevel(0) >= 0) {
	                log("poi cluster visible on level 0: " + poiCluster);
	                valid = false;
	            }
	            valid &= poiCluster.getOverallChildCount() == childPois.size();
	            if (poiCluster.getOverallChildCount() != childPois.size()) {
	                log("poiCluster.getOverallChildCount()  == childPois.size(): " + poiCluster.getOverallChildCount() + ", " + childPois.size());
	            }
	            valid &= poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount();
	            if (poiCluster.getOverallChildCount() < poiCluster.getDirectChildCount()) {
	                log("poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount()");
	            }
	            valid &= poiCluster.getDirectChildCount() == poiCluster.getDirectChildIds().size();
	            if (poiCluster.getDirectChildCount() != poiCluster.getDirectChildIds().size()) {
	                log("poiCluster.getOverallChildCount() >= poiCluster.getDirectChildCount()");
	            }
	            // Pairwise comparison of the collected points; it stops at the first duplicate
	            // UUID.
	            for (int i = 0; i < childPois.size(); i++) {
	                Poi poiA = childPois.elementAt(i);
	                for (int j = i + 1; j < childPois.size(); j++) {
	                    Poi poiB = childPois.elementAt(j);
	                    if (poiA.getUuid().Equals(poiB.getUuid())) {
	                        log("Double included Poi:\n" + poiA + " and \n" + poiB);
	                        valid = false;
	                        break;
	                    }
	                }
	                if (!valid) {
	                    break;
	                }
	            }
	            VectorNS<Poi> directChildPois = new VectorNS<Poi>();
	            foreach (UUID directChildId in poiCluster.getDirectChildIds()) {
	                directChildPois.addElement((Poi) getMapObject(directChildId));
	            }
	            foreach (MapObject directChild in directChildPois) {
	                if (!directChild.getParentId().Equals(poiCluster.getUuid())) {
	                    log("\ninvalid child parent relationship between \n   child: " + directChild + "\n   parent: " + poiCluster);
	                    valid = false;
	                    break;
	                }
	            }
	            if (poiCluster.getParentId() is  not null) {
	                MapObject parent = getMapObject(poiCluster.getParentId());
	                if (parent is  null) {
	                    valid = false;
	                }
	            }
	            if (visitedUuids.contains(poiCluster.getUuid())) {
	                log("Poi cluster is child of multiple elements: " + poiCluster);
	                return false;
	            }
	            visitedUuids.add(poiCluster.getUuid());
	            // Children are only checked when the cluster itself passed; a failing cluster logs
	            // an error and prints its tree.
	            if (!valid) {
	                Log.logErrorNoUi("invalid state of Poi/Cluster detected: " + poiCluster);
	                poiCluster.printTree();
	                return false;
	            }
	            foreach (MapObject directChild in directChildPois) {
	                if (!validateMapObject(directChild, visitedUuids)) {
	                    return false;
	                }
	            }
	        }
	        return true;
	    }
	    
	    /// <summary>
	    /// Reads, tile by tile, the objects visible at the maximum cluster level and validates each
	    /// of them from there down. Tiles are square with side 180 / max(1, poiCount / 80000);
	    /// example: 400,000 points give 5, so 36-degree tiles in 5 rows and 10 columns. A failure
	    /// does not stop the walk, so all remaining objects are still checked and logged, and
	    /// visitedUuids is shared across all tiles.
	    /// </summary>
	    public virtual bool validateObjectStoreIntegrity() {
	        bool valid = true;
	        log("");
	        int poiCount = mDatabaseMapper.getPoiCount();
	        int maxClusterLevel = ClusterAddressCalculator.getMaxClusterLevel();
	        VectorNS<Poi> pois = new VectorNS<Poi>();
	        int clusterBoundaryCountOfToProcessInParallel = System.MathJava.max(1, poiCount / 80000);
	        double distance = 180.0 / clusterBoundaryCountOfToProcessInParallel;
	        BoundingBox boundingBox = BoundingBox.withLatStartEndLonStartEnd(-90, -90 + distance - 0.000001,
	                -180, -180 + distance - 0.000001);
	        HashSet<UUID> visitedUuids = new HashSet<UUID>();
	        while (boundingBox.getLatStart() < 90) {
	            while (boundingBox.getLonStart() < 180) {
	                addPois(pois, maxClusterLevel, boundingBox, null, false, false);
	                foreach (MapObject poiCluster in pois) {
	                    if (!validateMapObject(poiCluster, visitedUuids)) {
	                        valid = false;
	                    }
	                }
	                boundingBox.move(0, distance);
	                pois.removeAllElements();
	            }
	            boundingBox.move(distance, 0);
	            boundingBox.setLonStart(-180);
	            boundingBox.setLonEnd(-180 + distance - 0.000001);
	        }
	        return valid;
	    }
	    
	    public virtual void log(string msg) {
	        log(msg, null);
	    }
	    
	    public virtual void log(string msg, MapObject poi) {
	    }
	    
	    public virtual void createIndices() {
	        mDatabaseMapper.createIndices();
	    }
	    
	    public virtual void dropIndices() {
	        mDatabaseMapper.dropIndices();
	    }
	    
	    public virtual void rewritePoiTable(BoundingBox boundingBox) {
	        mDatabaseMapper.rewritePoiTable(boundingBox, this);
	    }
	    
	    public virtual HashSet<UUID> getDirectChildIds(UUID uuid) {
	        return mDatabaseMapper.getDirectChildIds(uuid);
	    }
	    
	    public virtual void loadCompletely(MapObject mapObject) {
	        mDatabaseMapper.loadCompletely(mapObject);
	    }
	    
	    public virtual void deletePoiClustersAndResetPoiVisibility() {
	        mDatabaseMapper.deletePoiClustersAndResetPoiVisibility(this);
	    }
	    
	    /// <summary>
	    /// With clustering on, the mapper's schema update runs with its first flag false and is
	    /// followed by a full performClustering; with clustering off, the flag is true and no
	    /// clustering runs. Nothing happens without a mapper.
	    /// </summary>
	    public virtual void updateScheme(IMapObjectProcessor preUpdateFilter) {
	        if (mDatabaseMapper is  not null) {
	            if (isClusteringEnabled()) {
	                mDatabaseMapper.updateScheme(false, false, preUpdateFilter);
	                performClustering();
	            }
	            else {
	                mDatabaseMapper.updateScheme(true, false, preUpdateFilter);
	            }
	        }
	    }
	    
	    /// <summary>
	    /// False without a mapper, so a store without one never reports that updateScheme is
	    /// needed.
	    /// </summary>
	    public virtual bool updateSchemeRequired() {
	        if (mDatabaseMapper is  null) {
	            return false;
	        }
	        return mDatabaseMapper.updateSchemeRequired();
	    }
	    
	    public virtual bool getNeverUseClustercache() {
	        return neverUseClustercache;
	    }
	    
	    public virtual void setNeverUseClustercache(bool neverUseClustercache) {
	        this.neverUseClustercache = neverUseClustercache;
	    }
	    
	    public virtual bool getLoadPartially() {
	        return loadPartially;
	    }
	    
	    public virtual void setLoadPartially(bool loadPartially) {
	        this.loadPartially = loadPartially;
	    }
	}
}
