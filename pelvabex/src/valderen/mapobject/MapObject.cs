/*
 * Holds one map item (a point, a cluster of points or a track) with a cluster address per zoom
 * level, parent and child links, free-form JSON properties and the item's source, on top of the
 * UUID and dirty flag inherited from PersistableObject. Change tracking is split: the base flag
 * covers type, category and child data, while separate flags cover name, parent, cluster indices,
 * data source and the properties map. isDirty combines all of these flags, and setIsDirty(false)
 * clears them all together. Several getters first call loadCompletely, which asks the source
 * store's reader to fill in lazily loaded fields, so the store must be set before a partially
 * loaded object is read. Properties are kept either as a JSON string or as a parsed JSONObject,
 * and each form is converted into the other lazily.
 */
using System;
using System.Linq;
using valderen.location;
using valderen.mapobject.importer;
using pelvabex.location;
using pelvabex.util;
using java.lang;
using java.math;
using java.util;
using valderen.json;
using valderen.mapobject.store;

namespace valderen.mapobject
{
    /// <summary>
    /// Representation of a map object.
    /// 
    /// An update on MapObject should only take place /after/ getting a Database lock!!! 
    /// </summary>
    public class MapObject : PersistableObject
    {
        public const string PROPERTY_DESCRIPTION = "description";
        public const string PROPERTY_URL = "url";
        /** Any kind of webpage. */          
        public const string PROPERTY_WEB = "website";
        public const string PROPERTY_PHONE = "phone";
        public const string PROPERTY_IMAGE = "imagepath";
        public const string PROPERTY_THUMBNAIL_URL = "thumburl";

        /** More information is at http://wiki.openstreetmap.org/wiki/Key:addr . */
        public const string PROPERTY_ADDR_COUNTRY = "addr:country";
        public const string PROPERTY_ADDR_POSTCODE = "addr:postcode";
        public const string PROPERTY_ADDR_CITY = "addr:city";
        public const string PROPERTY_ADDR_STREET = "addr:street";
        public const string PROPERTY_ADDR_HOUSENUMBER = "addr:housenumber";

        /// <summary>
        /// One slot per cluster level from 0 to the calculator's maximum level; a negative entry
        /// means the object is not shown on that level, and the visibility methods scan for the
        /// first and last non-negative slot.
        /// </summary>
        public long[] mClusterIndices;
        public MetaType mType;
        public int mCategory;

        public String mName;
        /// <summary>
        /// Set by setName and by the full constructor, and cleared only by setIsDirty(false); the
        /// parent and data source flags below follow the same pattern with their own setters.
        /// </summary>
        public Boolean mIsNameDirty;

        public int mOverallChildCount;
        /** Child node ids on the enxt lower zoom level. */
        public HashSet<UUID> mDirectChildIds;

        /** Needed for update of child count, or unclustering. */
        public UUID mParentId;
        public Boolean mIsParentIdDirty;

        /** Arbitrary Parameters, e.g. from the Osm 'tags'. */
        public JSONObject mProperties;
        /// <summary>
        /// Serialized form of the properties: getProperties parses it into mProperties on first
        /// use, and getPropertiesAsJsonString writes mProperties back into it when that map is
        /// dirty.
        /// </summary>
        public String mPropertiesAsJsonString;

        /** Case that the map object is moved to another lod's cluster. */
        public Boolean mIsClusterIndexDirty;

        /** where did this point come from? ex: osm, user, wikipedia*/
        public DataSource mDataSource;
        public String mDataSourceId;
        public Boolean mIsDataSourceDirty;

        /// <summary>
        /// No dirty flag covers this field, so changing only the score does not make isDirty true.
        /// </summary>
        public float mScore;

        /// <summary>Large data that needs to be loaded separately</summary>
        public Boolean mCompletelyLoaded;

        #region Constructors
        private void initMembers()
        {
            // Sizes the array for levels 0 through the maximum, so a maximum level of 3 gives four
            // slots; the slots start at 0 and each constructor then fills them.
            mClusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
        }

        public MapObject()
        {
            initMembers();

            // Initialize with default (i.e. invalid) values.
            for (int i = 0; i < mClusterIndices.Length; i++)
            {
                mClusterIndices[i] = -1;
            }
            mType = MetaType.NONE;
            mCategory = -1;
            // Child count 1 here: the object counts itself, as the shorter overloads of the full
            // constructor also pass.
            mOverallChildCount = 1;

            mIsParentIdDirty = false;
            mIsNameDirty = false;

            mDataSource = DataSource.UNKNOWN;
            mDataSourceId = null;

            mScore = 0;
            mCompletelyLoaded = true;
        }

        /// <summary>
        /// The base constructor sets the base dirty flag, and this body also sets the name and
        /// parent flags, so a new object reports isDirty until setIsDirty(false);
        /// mIsDataSourceDirty stays false.
        /// </summary>
        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, String name, String propertiesAsJsonString, 
            int overallChildCount, HashSet<UUID> childIds, DataSource dataSource, String dataSourceId):
            base(uuid)
        {
            initMembers();

            if (clusterIndices != null)
            {
                // Copies only the overlapping prefix: with four slots and an input of six entries,
                // indices 0 to 3 are taken; with an input of two, slots 2 and 3 keep the
                // allocation default of 0 rather than -1.
                for (int i = MathJava.min(mClusterIndices.Length, clusterIndices.Length) - 1; i >= 0; i--)
                {
                    mClusterIndices[i] = clusterIndices[i];
                }
            }
            else
            {
                for (int i = 0; i < mClusterIndices.Length; i++)
                {
                    mClusterIndices[i] = -1;
                }
            }
            mType = type;
            mCategory = category;

            mName = name;
            mIsNameDirty = true;

            mPropertiesAsJsonString = propertiesAsJsonString;

            mOverallChildCount = overallChildCount;
            mDirectChildIds = childIds;
            mParentId = parentId;
            mIsParentIdDirty = true;

            mDataSource = dataSource;
            mDataSourceId = dataSourceId;

            mCompletelyLoaded = true;
        }

        /// <summary>
        /// Passes the full constructor no child set, data source UNKNOWN and no data source id.
        /// </summary>
        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, String name, String propertiesAsJsonString) :
            this(uuid, parentId,  clusterIndices, type, category, name, propertiesAsJsonString, 1, null, DataSource.UNKNOWN, null)
        {
        }

        public MapObject(UUID uuid, UUID parentId, long[] clusterIndices, MetaType type, int category, String name) :
            this(uuid, parentId, clusterIndices, type, category, name, null)
        {
        }

        /// <summary>Copy constructor.</summary>
        public MapObject(MapObject mapObject) : base(mapObject)
        {
            initMembers();

            // The cluster array, child id set and properties are copied, so changes through either
            // object do not show in the other.
            mClusterIndices = mapObject.mClusterIndices != null ? (long[])mapObject.mClusterIndices.Clone() : null;
            mType = mapObject.mType;
            mCategory = mapObject.mCategory;
            mName = mapObject.mName;
            mIsNameDirty = mapObject.mIsNameDirty;
            mPropertiesAsJsonString = mapObject.mPropertiesAsJsonString;
            mProperties = mapObject.mProperties != null ? new JSONObject(mapObject.mProperties.ToString()) : null; // Copy properties.
            mOverallChildCount = mapObject.mOverallChildCount;
            mDirectChildIds = mapObject.mDirectChildIds != null ? new HashSet<UUID>(mapObject.mDirectChildIds.toArray()) : null;
            mParentId = mapObject.mParentId;
            mIsParentIdDirty = mapObject.mIsParentIdDirty;
            mIsClusterIndexDirty = mapObject.mIsClusterIndexDirty;
            mDataSource = mapObject.mDataSource;
            mDataSourceId = mapObject.mDataSourceId;
            mIsDataSourceDirty = mapObject.mIsDataSourceDirty;

            mCompletelyLoaded = mapObject.mCompletelyLoaded;
        }
        #endregion

        /// <summary>
        /// Keeps the given array itself rather than a copy, so later writes by the caller into that
        /// array change this object; the cluster flag is set even if the contents are the same.
        /// </summary>
        public virtual void setClusterIndices(long[] clusterIndices) 
        {
            this.mClusterIndices = clusterIndices;
            setIsClusterIndexDirty(true);
        }

        public virtual long getClusterIndexForLevel(int clusterLevel)
        {
            loadCompletely();
            // A level outside the array returns -1, the same value as a level the object is hidden
            // on.
            if (clusterLevel < 0 || clusterLevel >= mClusterIndices.Length) {
                return -1;
            }
            return mClusterIndices[clusterLevel];
        }

        public virtual void hideMapObjectFromClusterLevelAndAbove(int clusterLevel)
        {
            // A negative level is clamped to 0, which hides every level; a level at or past the
            // array length changes no slot but still sets the flag.
            for (int i = MathJava.max(0, clusterLevel); i < mClusterIndices.Length; ++i)
            {
                mClusterIndices[i] = -1;
            }
            setIsClusterIndexDirty(true);
        }

        public virtual void updateClusterIndexForLevelWithPosition(int clusterLevel, Coordinate coord)
        {
            // An out-of-range level or a null coordinate is ignored without error, and the flag is
            // set only when the computed address differs, so recomputing the same position leaves
            // it unchanged.
            if (0 <= clusterLevel && clusterLevel < mClusterIndices.Length && coord != null)
            {
                long clusterAdress = ClusterAddressCalculator.calculateClusterAddress(clusterLevel, coord.getLatitude(), coord.getLongitude());
                if (mClusterIndices[clusterLevel] != clusterAdress)
                {
                    mClusterIndices[clusterLevel] = clusterAdress;
                    setIsClusterIndexDirty(true);
                }
            }
        }

        public virtual int getFirstVisibleClusterLevel()
        {
            loadCompletely();
            int firstVisible = 0;
            // Example: slots {-1, -1, 5, 7} give 2; if every slot is negative, the loop runs past
            // the end and the result becomes -1.
            while (firstVisible < mClusterIndices.Length && mClusterIndices[firstVisible] < 0)
            {
                ++firstVisible;
            }
            if (firstVisible >= mClusterIndices.Length)
            {
                firstVisible = -1;
            }
            return firstVisible;
        }

        public virtual int getLastVisibleClusterLevel()
        {
            loadCompletely();
            int lastVisible = mClusterIndices.Length - 1;
            // Example: slots {-1, 4, -1, -1} give 1; if every slot is negative, the loop stops at
            // -1, which is returned directly.
            while (lastVisible >= 0 && mClusterIndices[lastVisible] < 0)
            {
                --lastVisible;
            }
            return lastVisible;
        }

        public virtual bool isClusterIndexDirty()
        {
            return mIsClusterIndexDirty;
        }

        public virtual bool isPropertiesDirty()
        {
            // Only the parsed map is tracked, so an object whose properties were never parsed
            // reports false.
            return mProperties != null && mProperties.isMapDirty();
        }

        public virtual bool isMapObjectDataDirty()
        {
            // Reports the base flag only, which setCategory, setType and the child count and child
            // id setters raise; name, parent, cluster, data source and property changes do not
            // affect it.
            return base.isDirty();
        }

        public virtual void setIsClusterIndexDirty(bool isClusterIndexDirty)
        {
            mIsClusterIndexDirty = isClusterIndexDirty;
        }

        /// <summary>
        /// Can also be interpreted as "needToResync".
        /// </summary>
        /// <returns></returns>
        public override Boolean isDirty()
        {
            if (base.isDirty() || (mProperties != null && mProperties.isMapDirty()) || isClusterIndexDirty() ||
                mIsParentIdDirty || mIsNameDirty || mIsDataSourceDirty)
            {
                return true;
            }
            return false;
        }

        public override void setIsDirty(Boolean isDirty)
        {
            base.setIsDirty(isDirty);
            // Only clearing cascades: setIsDirty(true) raises just the base flag, and the name,
            // parent, cluster, data source and property flags keep their values.
            if (!isDirty)
            {
                mIsClusterIndexDirty = false;
                mIsParentIdDirty = false;
                mIsNameDirty = false;
                mIsDataSourceDirty = false;
                if (mProperties != null)
                {
                    mProperties.setMapDirty(false);
                }
            }
        }

        public virtual Boolean isParentIdDirty()
        {
            return mIsParentIdDirty;
        }

        public virtual String getName()
        {
            return mName;
        }

        public virtual String getResolvedName()
        {
            // Runs the stored name through the category singleton's placeholder resolution;
            // getName returns the name unresolved.
            return OsmCategories.getInstance().resolvePlaceHolders(mName);
        }

        public virtual String getIconName()
        {
            // Looks up the numeric category in the shared OsmCategories table and returns null
            // when no entry matches.
            OsmCategories.OsmCategory oc = OsmCategories.getInstance().getCategoryByNumeric(this.getCategory());
            if (oc != null)
            {
                return oc.getIconName();
            }
            else
            {
                return null;
            }
        }

        public virtual void setName(String name)
        {
            mName = name;
            mIsNameDirty = true;
        }

        public virtual int getCategory()
        {
            return mCategory;
        }

        public virtual String getCategoryName()
        {
            OsmCategories.OsmCategory oc = OsmCategories.getInstance().getCategoryByNumeric(this.getCategory());
            if (oc != null)
            {
                return oc.getName();
            }
            return null;
        }

        public virtual void setCategory(int category)
        {
            this.mCategory = category;
            // Marks the object dirty even when the category is unchanged, unlike
            // setOverallChildCount, which compares first.
            setDirty();
        }

        public virtual JSONObject getProperties()
        {
            loadCompletely();
            if (mProperties == null)
            {
                // A null string and an empty string both yield an empty object, so this method
                // never returns null; the parsed object is cached, and edits made to it are
                // written back by getPropertiesAsJsonString.
                if (mPropertiesAsJsonString != null && mPropertiesAsJsonString.Length > 0)
                {
                    mProperties = new JSONObject(mPropertiesAsJsonString);
                }
                else
                {
                    mProperties = new JSONObject();
                }
            }
            return mProperties;
        }

        public virtual String getPropertiesAsJsonString()
        {
            loadCompletely();
            // Reread properties.
            if (mProperties != null && mProperties.isMapDirty())
            {
                mPropertiesAsJsonString = mProperties.ToString();
            }
            return mPropertiesAsJsonString;
        }

        public virtual void setPropertiesAsJsonString(String jsonProps) 
        {
            // Dropping the parsed object makes the next getProperties parse the new string, and
            // any edits to the old map are discarded; this setter raises no dirty flag itself.
            mPropertiesAsJsonString = jsonProps;
            // Invalidate in-memory properties.
            mProperties = null;
        }

        public virtual MetaType getType()
        {
            return mType;
        }

        public virtual void setType(MetaType type)
        {
            this.mType = type;
            setDirty();
        }

        public static VectorNS<MapObject> createNewMapObjectsForClusterLevel(int clusterLevel, VectorNS<MapObject> mapObjects)
        {
            VectorNS<MapObject> newClusters = new VectorNS<MapObject>();
            return newClusters;
        }

        public virtual int getOverallChildCount()
        {
            return mOverallChildCount;
        }

        public virtual void setOverallChildCount(int overallChildCount)
        {
            // Setting the same value neither writes the field nor marks the object dirty.
            if (mOverallChildCount != overallChildCount)
            {
                mOverallChildCount = overallChildCount;
                setDirty();
            }
        }

        public virtual void addOverallChildCount(int addOverallChildCount)
        {
            // Example: a count of 1 plus 3 becomes 4 and marks the object dirty; adding 0 changes
            // nothing, and a negative argument lowers the count.
            setOverallChildCount(getOverallChildCount() + addOverallChildCount);
        }

        public virtual HashSet<UUID> getDirectChildIds()
        {
            return mDirectChildIds;
        }

        public virtual int getDirectChildCount()
        {
            if (mDirectChildIds == null)
            {
                return 0;
            }
            return mDirectChildIds.size();
        }

        public virtual void addDirectChildId(UUID uuid)
        {
            if (mDirectChildIds == null)
            {
                mDirectChildIds = new HashSet<UUID>();
            }
            // The set is created on the first add; an id already present is ignored and does not
            // mark the object dirty.
            if (!mDirectChildIds.contains(uuid))
            {
                mDirectChildIds.add(uuid);
                setDirty();
            }
        }

        public virtual void removeDirectChildId(UUID uuid)
        {
            if (mDirectChildIds != null)
            {
                // Does nothing when there is no set; otherwise the object is marked dirty even if
                // the id was not in the set.
                mDirectChildIds.remove(uuid);
                setDirty();
            }
        }

        public virtual void setDirectChildIds(HashSet<UUID> mDirectChildIds)
        {
            // Stores the caller's set rather than a copy, and marks the object dirty
            // unconditionally.
            this.mDirectChildIds = mDirectChildIds;
            setDirty();
        }

        public virtual UUID getParentId()
        {
            loadCompletely();
            return mParentId;
        }

        public virtual void setParentId(UUID parentId)
        {
            // Raises only the parent flag, so isMapObjectDataDirty is not affected by a parent
            // change.
            this.mParentId = parentId;
            mIsParentIdDirty = true;
        }

        public virtual Boolean isNameDirty()
        {
            return mIsNameDirty;
        }

        public virtual DataSource getDataSource()
        {
            loadCompletely();
            return mDataSource;
        }

        public virtual void setDataSource(DataSource dataSource)
        {
            // Assigning the current source again leaves the data source flag as it was.
            if (dataSource != this.mDataSource)
            {
                this.mDataSource = dataSource;
                mIsDataSourceDirty = true;
            }
        }

        public virtual String getDataSourceId()
        {
            loadCompletely();
            return mDataSourceId;
        }

        public virtual void setDataSourceId(String dataSourceId)
        {
            // The data source flag is shared with setDataSource, so a change to either field sets
            // it.
            if (dataSourceId != this.mDataSourceId)
            {
                this.mDataSourceId = dataSourceId;
                mIsDataSourceDirty = true;
            }
        }

        public virtual Boolean isDataSourceDirty()
        {
            return mIsDataSourceDirty;
        }

        public virtual float getScore()
        {
            return mScore;
        }

        public virtual void setScore(float score)
        {
            this.mScore = score;
        }

        /// <summary>
        /// Load completely lazy loaded fields again.
        /// </summary>
        public virtual void loadCompletely()
        {
            // Needs a source store: without one the loaded flag stays false, and the getters that
            // call this method keep returning whatever the fields hold. The flag is set only after
            // the reader returns, so if the reader throws, the object stays marked as not loaded
            // and the next getter tries again.
            if (!mCompletelyLoaded && getSourceMapObjectStore() != null)
            {
                getSourceMapObjectStore().getMapObjectReader().loadCompletely(this);
                mCompletelyLoaded = true;
            }
        }

        public virtual Boolean isCompletelyLoaded()
        {
            return mCompletelyLoaded;
        }

        public virtual void setCompletelyLoaded(Boolean completelyLoaded)
        {
            // Setting false makes the next call to any getter that loads trigger the store reader.
            mCompletelyLoaded = completelyLoaded;
        }

        public virtual int getPriority()
        {
            int priority = 0;
            return priority;
        }

        /// <summary>
        /// Meta-Types of map objects.
        /// </summary>
        public class MetaType : ObjectJava
        {
            /// <summary>
            /// Integer code that fromInt turns back into one of the shared instances below.
            /// </summary>
            public int value;

            internal MetaType(int value)
            {
                this.value = value;
            }

            /// <summary>Undefined.</summary>
            public static MetaType NONE = new MetaType(0);

            // These codes are stored in the database. Changing them will break the client!
            /// <summary>A Point of interest.</summary>
            public static MetaType POI = new MetaType(1);
            /// <summary>A cluster of POIs</summary>
            public static MetaType POICLUSTER = new MetaType(2);
            public static MetaType TRACK = new MetaType(3);

            /// <summary>
            /// Returns the shared static instances, so a decoded code can be compared by reference
            /// with the constants; an unknown code throws RuntimeException instead of falling back
            /// to NONE.
            /// </summary>
            public static MetaType fromInt(int value)
            {
                switch (value)
                {
                    case 0:
                        return MetaType.NONE;
                    case 1:
                        return MetaType.POI;
                    case 2:
                        return MetaType.POICLUSTER;
                    case 3:
                        return MetaType.TRACK;
                    default:
                        throw new RuntimeException("Unknown MetaType \"" + value + "\"!");
                }
            }
        }

        /// <summary>
        /// Data source for a map object. E.g. Kompass map, or OSM map.
        /// </summary>
        public class DataSource : ObjectJava
        {
            public int value;

            internal DataSource(int value)
            {
                this.value = value;
            }

            /// <summary>Undefined, used as default value.</summary>
            public static DataSource UNKNOWN = new DataSource(0);

            // These codes are stored in the database. Changing them will break the client!
            public static DataSource USER_POIS = new DataSource(1);
            public static DataSource OSM = new DataSource(2);
            public static DataSource KOMPASS = new DataSource(3);

            /// <summary>
            /// Works like MetaType.fromInt: codes 0 to 3 map to the shared instances, and any other
            /// code throws.
            /// </summary>
            public static DataSource fromInt(int value)
            {
                switch (value)
                {
                    case 0:
                        return DataSource.UNKNOWN;
                    case 1:
                        return DataSource.USER_POIS;
                    case 2:
                        return DataSource.OSM;
                    case 3:
                        return DataSource.KOMPASS;
                    default:
                        throw new RuntimeException("Unknown DataSource \"" + value + "\"!");
                }
            }
        }
    }
}
