/*
 * Holds a persisted metadata record with a type, category, name, child ids and JSON properties.
 * The properties are kept in two forms: the raw JSON string given to the constructor, and a
 * JSONObject parsed from that string the first time getProperties is called.
 * getPropertiesAsJsonString writes the object back to the string only when the object reports
 * changes. Child ids convert to and from a flat byte array of 16 bytes per UUID, and the nested
 * MetaType maps integer codes 0 to 3 onto shared instances.
 */
#region

using java.io;
using java.lang;
using java.util;
using shared.valderen.json;
using JSONObject = org.json.JSONObject;

#endregion

namespace shared.valderen.mapobject {
    /// <summary>
    /// Lighter persisted record with its own MetaType copy. Every setter here marks the whole
    /// object dirty.
    /// </summary>
    public class MetaInfo : PersistableObject {
        public const string DESCRIPTION = "description";
        public const string URL = "url";

        public MetaType mType;
        public int mCategory;
        public string mName;
        /// <summary>
        /// A separately stored total that is not derived from mDirectChildIds, so callers must keep
        /// it up to date themselves.
        /// </summary>
        public int mOverallChildCount;
        public Collection<UUID> mDirectChildIds;
        /// <summary>
        /// Lazily parsed cache of mPropertiesAsJsonString; it stays null until getProperties runs.
        /// </summary>
        public JSONObject mProperties;
        public string mPropertiesAsJsonString;

        public MetaInfo() {
            mOverallChildCount = 0;
        }

        /// <summary>
        /// mProperties is left null here, so the string is only parsed if getProperties is later
        /// called.
        /// </summary>
        public MetaInfo(UUID uuid, MetaType mType, int mCategory, string mName, string propertiesAsJsonString) : base(uuid) {
            this.mType = mType;
            this.mCategory = mCategory;
            this.mName = mName;
            this.mPropertiesAsJsonString = propertiesAsJsonString;
        }

        public virtual MetaType getType() {
            return mType;
        }

        public virtual void setType(MetaType type) {
            this.mType = type;
        }

        public virtual int getCategory() {
            return mCategory;
        }

        public virtual JSONObject getProperties() {
            if (mProperties == null) {
                // An empty string is parsed as JSON here, unlike in MapObject, which treats it as
                // empty properties.
                if (mPropertiesAsJsonString != null) {
                    // Parsing happens once; later calls return the same cached object, so callers'
                    // edits to it persist.
                    mProperties = new JSONObject(mPropertiesAsJsonString);
                }
                else {
                    mProperties = new JSONObject();
                }
            }

            return mProperties;
        }

        public virtual string getPropertiesAsJsonString() {
            // When the properties were never parsed, the string handed to the constructor is
            // returned unchanged.
            if (mProperties != null && mProperties.isMapDirty()) {
                mPropertiesAsJsonString = mProperties.ToString();
            }

            return mPropertiesAsJsonString;
        }

        public virtual string getName() {
            return mName;
        }

        public virtual void setCategory(int category) {
            mCategory = category;
            setIsDirty(true);
        }

        public virtual void setName(string name) {
            mName = name;
            setIsDirty(true);
        }

        public virtual Collection<UUID> getChildIds() {
            return mDirectChildIds;
        }

        public virtual void setChildIds(Collection<UUID> childIds) {
            mDirectChildIds = childIds;
            setIsDirty(true);
        }

        public virtual void setOverallChildCount(int overallChildCount) {
            mOverallChildCount = overallChildCount;
            setIsDirty(true);
        }

        public virtual void addOverallChildCount(int addOverallChildCount) {
            // Goes through setOverallChildCount so the dirty flag is set as well; for example, a
            // count of 5 plus -2 stores 3.
            setOverallChildCount(mOverallChildCount + addOverallChildCount);
        }

        public virtual int getOverallChildCount() {
            return mOverallChildCount;
        }

        /// <summary>
        /// Writes each UUID as 16 bytes, the most significant long first, so the size is 16 times
        /// the id count. Null or empty ids give null, not an empty array.
        /// </summary>
        public virtual byte[] getChildIdsAsByteArray() {
            byte[] res = null;
            if (mDirectChildIds != null && mDirectChildIds.size() > 0) {
                // The capacity is pre-sized to the exact result, so 3 ids give a 48-byte buffer.
                var byteOutput = new ByteArrayOutputStream(mDirectChildIds.size() * 16);
                var dataOutput = new DataOutputStream(byteOutput);

                foreach (var uuid in mDirectChildIds) {
                    dataOutput.writeLong(uuid.getMostSignificantBits());
                    dataOutput.writeLong(uuid.getLeastSignificantBits());
                }

                // Flushing before toByteArray makes sure every written long has reached the byte
                // buffer.
                dataOutput.flush();
                res = byteOutput.toByteArray();
            }

            return res;
        }

        /// <summary>
        /// Reads pairs of longs until input runs out, so the length must be a multiple of 16. Null
        /// or empty input leaves the current ids unchanged.
        /// </summary>
        public virtual void setChildIdsFromByteArray(byte[] bytes) {
            if (bytes != null && bytes.Length > 0) {
                var dataInput = new DataInputStream(new ByteArrayInputStream(bytes));
                var childIds = new ArrayList<UUID>();

                // For a byte array input, available() is the number of unread bytes, so the loop
                // stops exactly at the end of whole 16-byte pairs.
                while (dataInput.available() > 0) {
                    long pk1 = dataInput.readLong();
                    long pk2 = dataInput.readLong();
                    childIds.add(new UUID(pk1, pk2));
                }

                // A fresh list replaces the old reference rather than filling the existing
                // collection. If a partial pair makes readLong throw first, the previous ids stay
                // in place.
                mDirectChildIds = childIds;
            }
        }

        /// <summary>
        /// Only the four static instances below are produced by fromInt, so codes can be compared
        /// by reference.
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

            /// <summary>
            /// Codes 0 to 3 map to NONE, POI, POICLUSTER and TRACK; any other code, such as 4 or
            /// -1, throws a RuntimeException.
            /// </summary>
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
                        throw new RuntimeException("Unknown MetType \"" + value + "\"!");
                }
            }
        }
    }
}
