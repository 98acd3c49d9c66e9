/*
 * Holds the stored state of a map item: a cluster index for each cluster level, a type, category,
 * name, parent and direct child ids, a JSON property bag and the data source it came from. A
 * cluster index of -1 hides the item at that level, and getFirstVisibleClusterLevel and
 * getLastVisibleClusterLevel scan these slots. Each kind of change has its own dirty flag. isDirty
 * combines them with the base flag, and setIsDirty(false) clears them together, so a store can
 * write an object and then reset it. Several getters first call loadCompletely, which asks the
 * source store's reader to fill in a partly loaded object.
 */
#region

using java.lang;
using MathJava = System.MathJava;
using java.util;
using shared.valderen.location;
using shared.valderen.mapobject.importer;
using shared.valderen.mapobject.store;
using shared.valderen.util;

#endregion

namespace shared.valderen.mapobject {
    public class MapObject : PersistableObject {
        public const string PROPERTY_DESCRIPTION = "description";
        public const string PROPERTY_URL = "url";
        public const string PROPERTY_WEB = "website";
        public const string PROPERTY_PHONE = "phone";
        public const string PROPERTY_IMAGE = "imagepath";
        public const string PROPERTY_THUMBNAIL_URL = "thumburl";
        public const string PROPERTY_ADDR_COUNTRY = "addr:country";
        public const string PROPERTY_ADDR_POSTCODE = "addr:postcode";
        public const string PROPERTY_ADDR_CITY = "addr:city";
        public const string PROPERTY_ADDR_STREET = "addr:street";
        public const string PROPERTY_ADDR_HOUSENUMBER = "addr:housenumber";

        /// <summary>
        /// Indexed by cluster level from 0 to the calculator's maximum. A negative entry hides the
        /// object at that level; any other value is the cluster address computed for its position.
        /// </summary>
        public long[] mClusterIndices;
        public MetaType mType;
        public int mCategory;
        public string mName;
        public bool mIsNameDirty;
        public int mOverallChildCount;
        public HashSet<UUID> mDirectChildIds;
        public UUID mParentId;
        public bool mIsParentIdDirty;
        /// <summary>
        /// Parsed lazily from mPropertiesAsJsonString by getProperties. While this is null, the
        /// string is the only copy of the properties.
        /// </summary>
        public org.json.JSONObject mProperties;
        public string mPropertiesAsJsonString;
        public bool mIsClusterIndexDirty;
        public DataSource mDataSource;
        public string mDataSourceId;
        public bool mIsDataSourceDirty;
        public double mScore;
        /// <summary>
        /// False means some fields have not been read yet, and loadCompletely then fetches them
        /// from the source store.
        /// </summary>
        public bool mCompletelyLoaded;

        private void initMembers() {
            // The length is the maximum cluster level plus one, so every level from 0 through the
            // maximum has a slot; Poi.setPosition loops over the same range.
            mClusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
        }

        public MapObject() {
            initMembers();

            // All levels start hidden, so a new object shows nowhere until indices are computed.
            // mDirectChildIds stays null until the first addDirectChildId.
            for (var i = 0; i < mClusterIndices.Length; i++) {
                mClusterIndices[i] = -1;
            }

            mType = MetaType.NONE;
            mCategory = -1;
            // A standalone object counts itself, so the overall child count starts at 1, while the
            // full constructor takes the count as given and the shorter overloads pass 1.
            mOverallChildCount = 1;
            mIsParentIdDirty = false;
            mIsNameDirty = false;

            mDataSource = DataSource.UNKNOWN;
            mDataSourceId = null;
            mScore = 0;
            mCompletelyLoaded = true;
        }

        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, string name,
                         string propertiesAsJsonString, int overallChildCount, HashSet<UUID> childIds, DataSource dataSource,
                         string dataSourceId) : base(uuid) {
            initMembers();

            // Copies at most as many entries as the array holds. Longer input is cut off, and with
            // shorter input the remaining levels keep the long default of 0, not -1.
            if (clusterIndices != null) {
                for (int i = 0, n = MathJava.min(mClusterIndices.Length, clusterIndices.Length); i < n; i++) {
                    mClusterIndices[i] = clusterIndices[i];
                }
            }
            else {
                for (var i = 0; i < mClusterIndices.Length; i++) {
                    mClusterIndices[i] = -1;
                }
            }

            mType = type;
            mCategory = category;
            mName = name;
            // An object built here starts with its name and parent flagged, so isDirty is true
            // until setIsDirty(false) is called.
            mIsNameDirty = true;
            mPropertiesAsJsonString = propertiesAsJsonString;

            mOverallChildCount = overallChildCount;
            mDirectChildIds = childIds;

            mParentId = parentId;
            mIsParentIdDirty = true;

            mDataSource = dataSource;
            mDataSourceId = dataSourceId;

            // Calling setCompletelyLoaded(false) afterwards makes the loading getters call
            // loadCompletely.
            mCompletelyLoaded = true;
        }

        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, string name,
                         string propertiesAsJsonString) : this(uuid, parentId, clusterIndices, type, category, name, propertiesAsJsonString, 1,
            null, DataSource.UNKNOWN, null) {
        }

        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category,
                         string name) : this(uuid, parentId, clusterIndices, type, category, name, null) {
        }

        public MapObject(MapObject mapObject) : base(mapObject) {
            initMembers();

            // The cluster index array and child id set are copied, so writes through one object do
            // not show in the other. The array allocated by initMembers is discarded.
            mClusterIndices = (long[]) mapObject.mClusterIndices?.Clone();
            mType = mapObject.mType;
            mCategory = mapObject.mCategory;
            mName = mapObject.mName;
            mIsNameDirty = mapObject.mIsNameDirty;
            mPropertiesAsJsonString = mapObject.mPropertiesAsJsonString;
            // Properties are copied by writing them to JSON text and parsing it again, so the copy
            // has its own object.
            mProperties = mapObject.mProperties != null ? new org.json.JSONObject(mapObject.mProperties.ToString()) : null;
            mOverallChildCount = mapObject.mOverallChildCount;
            mDirectChildIds = mapObject.mDirectChildIds != null ? new HashSet<UUID>(mapObject.mDirectChildIds.toArray()) : null;
            mParentId = mapObject.mParentId;
            mIsParentIdDirty = mapObject.mIsParentIdDirty;
            mIsClusterIndexDirty = mapObject.mIsClusterIndexDirty;
            mDataSource = mapObject.mDataSource;
            mDataSourceId = mapObject.mDataSourceId;
            mIsDataSourceDirty = mapObject.mIsDataSourceDirty;
            // mScore is not copied, so the copy starts with a score of 0. The UUID and source
            // store come from the base copy constructor.
            mCompletelyLoaded = mapObject.mCompletelyLoaded;
        }

        /// <summary>
        /// Keeps the caller's array itself, so later writes to that array change this object; its
        /// length is not checked against the maximum level.
        /// </summary>
        public virtual void setClusterIndices(long[] clusterIndices) {
            mClusterIndices = clusterIndices;
            setIsClusterIndexDirty(true);
        }

        public virtual long getClusterIndexForLevel(int clusterLevel) {
            loadCompletely();
            // Levels outside the array read as -1, the same as hidden.
            if (clusterLevel < 0 || clusterLevel >= mClusterIndices.Length) {
                return -1;
            }

            return mClusterIndices[clusterLevel];
        }

        /// <summary>
        /// Sets every level from clusterLevel up to the top to -1, and a negative level hides all
        /// of them. With five slots and level 2, slots 2, 3 and 4 become -1 while slots 0 and 1
        /// keep their values.
        /// </summary>
        public virtual void hideMapObjectFromClusterLevelAndAbove(int clusterLevel) {
            for (var i = MathJava.max(0, clusterLevel); i < mClusterIndices.Length; i++) {
                mClusterIndices[i] = -1;
            }

            setIsClusterIndexDirty(true);
        }

        public virtual void updateClusterIndexForLevelWithPosition(int clusterLevel, Coordinate coord) {
            // Out-of-range levels and a null coordinate are ignored. The flag is raised only when
            // the computed address differs from the stored one, so recomputing an unchanged
            // position leaves the object clean.
            if (clusterLevel >= 0 && clusterLevel < mClusterIndices.Length && coord != null) {
                var calculatedClusterIndex = ClusterAddressCalculator.calculateClusterAddress(clusterLevel, coord.getLatitude(),
                    coord.getLongitude());
                if (mClusterIndices[clusterLevel] != calculatedClusterIndex) {
                    mClusterIndices[clusterLevel] = calculatedClusterIndex;
                    setIsClusterIndexDirty(true);
                }
            }
        }

        /// <summary>
        /// Returns the lowest level with a non-negative index, or -1 when every level is hidden.
        /// For slots [-1, -1, 5, 7, -1] this gives 2, and getLastVisibleClusterLevel gives 3.
        /// </summary>
        public virtual int getFirstVisibleClusterLevel() {
            loadCompletely();
            var res = 0;
            while (res < mClusterIndices.Length && mClusterIndices[res] < 0) {
                res++;
            }

            if (res >= mClusterIndices.Length) {
                res = -1;
            }

            return res;
        }

        /// <summary>
        /// Scans down from the top level. When every slot is negative the loop stops at -1, which
        /// is returned as it is.
        /// </summary>
        public virtual int getLastVisibleClusterLevel() {
            loadCompletely();
            var res = mClusterIndices.Length - 1;
            while (res >= 0 && mClusterIndices[res] < 0) {
                res--;
            }

            return res;
        }

        public virtual bool isClusterIndexDirty() {
            return mIsClusterIndexDirty;
        }

        public virtual bool isPropertiesDirty() {
            // Counts only once the properties have been parsed, so new text given to
            // setPropertiesAsJsonString does not show here.
            return mProperties != null && mProperties.isMapDirty();
        }

        public virtual bool isMapObjectDataDirty() {
            // Reports only the base flag, which setCategory, setType and the child setters raise.
            // Name, parent, cluster index, data source and property changes have their own flags.
            return base.isDirty();
        }

        public virtual void setIsClusterIndexDirty(bool isClusterIndexDirty) {
            mIsClusterIndexDirty = isClusterIndexDirty;
        }

        public override bool isDirty() {
            return
                base.isDirty() || (mProperties != null && mProperties.isMapDirty()) ||
                isClusterIndexDirty() || mIsParentIdDirty || mIsNameDirty || mIsDataSourceDirty;
        }

        /// <summary>
        /// Clearing resets every flag, including the property map's. Setting true raises only the
        /// base flag and leaves the specific flags as they are.
        /// </summary>
        public override void setIsDirty(bool isDirty) {
            base.setIsDirty(isDirty);
            if (!isDirty) {
                mIsClusterIndexDirty = false;
                mIsParentIdDirty = false;
                mIsNameDirty = false;
                mIsDataSourceDirty = false;
                if (mProperties != null) {
                    mProperties.setMapDirty(false);
                }
            }
        }

        public virtual bool isParentIdDirty() {
            return mIsParentIdDirty;
        }

        public virtual string getName() {
            return mName;
        }

        public virtual string getResolvedName() {
            // Passes the raw name to the category registry's resolvePlaceHolders; getName returns
            // it unresolved.
            var poiCategories = OsmCategories.getInstance();
            return poiCategories.resolvePlaceHolders(mName);
        }

        public virtual string getIconName() {
            // Returns null when the numeric category is not known to the registry.
            var poiCategory = OsmCategories.getInstance().getCategoryByNumeric(getCategory());
            if (poiCategory != null) {
                return poiCategory.getIconName();
            }

            return null;
        }

        /// <summary>
        /// Raises only the name flag, so isMapObjectDataDirty stays false after a rename.
        /// </summary>
        public virtual void setName(string name) {
            mName = name;
            mIsNameDirty = true;
        }

        public virtual int getCategory() {
            return mCategory;
        }

        public virtual string getCategoryName() {
            var poiCategory = OsmCategories.getInstance().getCategoryByNumeric(getCategory());
            if (poiCategory != null) {
                return poiCategory.getName();
            }

            return null;
        }

        public virtual void setCategory(int category) {
            mCategory = category;
            setDirty();
        }

        /// <summary>
        /// Parses the stored text on first use, or creates an empty object when the text is null or
        /// empty. The result is cached and returned by reference, so callers edit it in place.
        /// </summary>
        public virtual org.json.JSONObject getProperties() {
            loadCompletely();
            if (mProperties == null) {
                if (mPropertiesAsJsonString != null && mPropertiesAsJsonString.Length > 0) {
                    mProperties = new org.json.JSONObject(mPropertiesAsJsonString);
                }
                else {
                    mProperties = new org.json.JSONObject();
                }
            }

            return mProperties;
        }

        /// <summary>
        /// Text is rebuilt only when the parsed object reports a change. Otherwise the string last
        /// set is returned, which can be null.
        /// </summary>
        public virtual string getPropertiesAsJsonString() {
            loadCompletely();
            if (mProperties != null && mProperties.isMapDirty()) {
                mPropertiesAsJsonString = mProperties.ToString();
            }

            return mPropertiesAsJsonString;
        }

        /// <summary>
        /// Drops the parsed object so the next getProperties parses the new text; no dirty flag is
        /// raised here.
        /// </summary>
        public virtual void setPropertiesAsJsonString(string jsonProps) {
            mPropertiesAsJsonString = jsonProps;
            mProperties = null;
        }

        public virtual MetaType getType() {
            return mType;
        }

        public virtual void setType(MetaType type) {
            mType = type;
            setDirty();
        }

        public static VectorNS<MapObject> createNewMapObjectsForClusterLevel(int clusterLevel, VectorNS<MapObject> mapObjects) {
            var res = new VectorNS<MapObject>();

            return res;
        }

        public virtual int getOverallChildCount() {
            return mOverallChildCount;
        }

        /// <summary>
        /// Marks the object dirty only when the count actually changes.
        /// </summary>
        public virtual void setOverallChildCount(int overallChildCount) {
            if (mOverallChildCount != overallChildCount) {
                mOverallChildCount = overallChildCount;
                setDirty();
            }
        }

        /// <summary>
        /// The delta may be negative, and a delta of 0 leaves the object clean.
        /// </summary>
        public virtual void addOverallChildCount(int addOverallChildCount) {
            setOverallChildCount(getOverallChildCount() + addOverallChildCount);
        }

        public virtual HashSet<UUID> getDirectChildIds() {
            return mDirectChildIds;
        }

        public virtual int getDirectChildCount() {
            if (mDirectChildIds == null) {
                return 0;
            }

            return mDirectChildIds.size();
        }

        /// <summary>
        /// Creates the set on first use and marks dirty only for an id not yet present, so adding a
        /// duplicate changes nothing.
        /// </summary>
        public virtual void addDirectChildId(UUID uuid) {
            if (mDirectChildIds == null) {
                mDirectChildIds = new HashSet<UUID>();
            }

            if (!mDirectChildIds.contains(uuid)) {
                mDirectChildIds.add(uuid);
                setDirty();
            }
        }

        /// <summary>
        /// Marks dirty whenever a set exists, even if the id was not in it. With no set, nothing
        /// happens.
        /// </summary>
        public virtual void removeDirectChildId(UUID uuid) {
            if (mDirectChildIds != null) {
                mDirectChildIds.remove(uuid);
                setDirty();
            }
        }

        /// <summary>
        /// Stores the given set itself, not a copy. Null is accepted, and getDirectChildCount then
        /// returns 0.
        /// </summary>
        public virtual void setDirectChildIds(HashSet<UUID> mDirectChildIds) {
            this.mDirectChildIds = mDirectChildIds;
            setDirty();
        }

        public virtual UUID getParentId() {
            loadCompletely();
            return mParentId;
        }

        /// <summary>
        /// Raises only the parent flag, like setName.
        /// </summary>
        public virtual void setParentId(UUID parentId) {
            mParentId = parentId;
            mIsParentIdDirty = true;
        }

        public virtual bool isNameDirty() {
            return mIsNameDirty;
        }

        public virtual DataSource getDataSource() {
            loadCompletely();
            return mDataSource;
        }

        public virtual void setDataSource(DataSource dataSource) {
            // Compares by reference; fromInt returns the shared static instances, so values taken
            // from there compare equal.
            if (dataSource != mDataSource) {
                mDataSource = dataSource;
                mIsDataSourceDirty = true;
            }
        }

        public virtual string getDataSourceId() {
            loadCompletely();
            return mDataSourceId;
        }

        public virtual void setDataSourceId(string dataSourceId) {
            // String != compares text, so setting the same id again leaves the flag alone.
            if (dataSourceId != mDataSourceId) {
                mDataSourceId = dataSourceId;
                mIsDataSourceDirty = true;
            }
        }

        public virtual bool isDataSourceDirty() {
            return mIsDataSourceDirty;
        }

        public virtual double getScore() {
            return mScore;
        }

        /// <summary>
        /// No dirty flag is raised for the score.
        /// </summary>
        public virtual void setScore(double score) {
            mScore = score;
        }

        public virtual void loadCompletely() {
            // Without a source store, the object stays incomplete and a later call tries again.
            // Once the reader returns, the flag is set and the reader is not called again; if it
            // throws, the flag stays false.
            if (!mCompletelyLoaded && getSourceMapObjectStore() != null) {
                getSourceMapObjectStore().getMapObjectReader().loadCompletely(this);
                mCompletelyLoaded = true;
            }
        }

        public virtual bool isCompletelyLoaded() {
            return mCompletelyLoaded;
        }

        public virtual void setCompletelyLoaded(bool completelyLoaded) {
            mCompletelyLoaded = completelyLoaded;
        }

        /// <summary>
        /// The base priority is 0, and Poi raises it for some categories.
        /// </summary>
        public virtual int getPriority() {
            return 0;
        }

        /// <summary>
        /// Fixed instances with int codes. fromInt maps codes 0 to 3 back to the same instances and
        /// throws RuntimeException for any other code.
        /// </summary>
        public class MetaType : ObjectJava {
            public static MetaType NONE = new MetaType(0);
            public static MetaType POI = new MetaType(1);
            public static MetaType POICLUSTER = new MetaType(2);
            public static MetaType TRACK = new MetaType(3);
            public int value;

            internal MetaType(int value) {
                this.value = value;
            }

            public static MetaType fromInt(int value) {
                switch (value) {
                    case 0:
                        return NONE;
                    case 1:
                        return POI;
                    case 2:
                        return POICLUSTER;
                    case 3:
                        return TRACK;
                    default:
                        throw new RuntimeException("Unknown MetaType \"" + value + "\"!");
                }
            }
        }

        /// <summary>
        /// Same pattern as MetaType: codes 0 to 3 map to the four shared instances, and any other
        /// code throws.
        /// </summary>
        public class DataSource : ObjectJava {
            public static DataSource UNKNOWN = new DataSource(0);
            public static DataSource USER_POIS = new DataSource(1);
            public static DataSource OSM = new DataSource(2);
            public static DataSource KOMPASS = new DataSource(3);
            public int value;

            internal DataSource(int value) {
                this.value = value;
            }

            public static DataSource fromInt(int value) {
                switch (value) {
                    case 0:
                        return UNKNOWN;
                    case 1:
                        return USER_POIS;
                    case 2:
                        return OSM;
                    case 3:
                        return KOMPASS;
                    default:
                        throw new RuntimeException("Unknown DataSource \"" + value + "\"!");
                }
            }
        }
    }
}
