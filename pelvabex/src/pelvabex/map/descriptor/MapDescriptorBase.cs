/*
 * Base class for a map or atlas description. It holds the manifest values (version, type bits,
 * nick name, icon, info, bounding box, content and license ids), reads most of them from a
 * property table in load and writes them back in toProperties. The type is a bit set that combines
 * map or atlas with the net, license and 3D flags, and several queries each test a single bit.
 * Static helpers store descriptor arrays in one of two record stores chosen by the map or atlas
 * bit, rebuild descriptors from stored bytes, and convert, concatenate or filter descriptor
 * arrays. Subclasses supply the projection, the file path and the position checks.
 */
using System;
using java.lang;
using java.util;
using javax.microedition.rms;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui.rms;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.map.descriptor
{
    public abstract class MapDescriptorBase : LoadableObject, IMinimalMapProjection
    {
        // ================================= Members ======================================

        public const String MAP_MANIFEST = "map.mf";
        /// <summary>
        /// Manifest file names that FormatMapMf and FormatAtlasMf look for in a path.
        /// </summary>
        public const String ATLAS_MANIFEST = "atlas.mf";

        public const int OPEN_OK = 0;
        public const int OPEN_FAILED = 1;
        public const int OPEN_NO_LICENSE = 2;
        public const int OPEN_EXPIRED = 3;

        /// <summary>
        /// Type flags are single bits so they can be combined; for example TYPE_NET_LIC_MAP = 1 | 4
        /// | 8 = 13.
        /// </summary>
        public const int TYPE_MAP = 1;
        public const int TYPE_ATLAS = 2;
        public const int TYPE_NET = 4;
        public const int TYPE_LIC = 8;
        public const int TYPE_3D = 16;
        public const int TYPE_NET_MAP = TYPE_NET | TYPE_MAP;
        public const int TYPE_NET_ATLAS = TYPE_NET | TYPE_ATLAS;
        public const int TYPE_NET_LIC_MAP = TYPE_MAP | TYPE_NET | TYPE_LIC;
        public const int TYPE_NET_LIC_ATLAS = TYPE_ATLAS | TYPE_NET | TYPE_LIC;

        /// <summary>
        /// Record store names; getRecordStoreName maps only the exact values TYPE_ATLAS and
        /// TYPE_MAP onto them.
        /// </summary>
        public const String REC_STORE_NAME_ATLAS = "GPS_ATLAS";
        public const String REC_STORE_NAME_MAP = "GPS_MAPS";

        /// <summary>
        /// Property keys used by load and toProperties; MAP_VERSION is read in load but is not
        /// written by toProperties.
        /// </summary>
        public const String VERSION = "Version";
        public const String MAP_VERSION = "MapVersion";
        public const String MAP_TYPE = "Type";
        public const String MAP_NICK_NAME = "MapNickName";
        public const String MAP_ICON = "MapIcon";
        public const String RELATED_MAP_NAME = "MapRelatedName";
        public const String MAP_INFO = "MapInfo";
        public const String BOUNDING_BOX = "BoundingBox";

        // The properties below are NOT read by the MapDescriptor, but by
        // MapDetail and MapAtlas. They are declared here because the MapAtlas
        // class needs them as well, and it is not a subclass of MapDetail.
        // The read process is asymmetric - see MapDetail.load() for that.
        public const String CONTENT_KEY_ID = "ContentKeyId";
        public const String CONTENT_ID = "ContentId";
        public const String LICENSE_ID = "LicenseId";
        public const String REMOTEKEY_NR = "Remotekeynr";
        public const String ENCRYPTION_MODE_ID = "EncryptionMode";
        public const String PRODUCT_ID = "ProductId";

        /// <summary>
        /// Content and licensing values; load in this class does not read them, but transferValues
        /// copies them.
        /// </summary>
        public int mContentKeyId;
        public int mEncryptionMode;
        public shared.valderen.util.ContentId mContentId;
        public byte[] mLicenseId;
        public int mRemotekeynr;

        public int mMapVersion;
        public int mVersion;
        public int mType;
        public String mMapNickName;
        public String mMapIconName;
        public String mRelatedMapName;
        public String mMapInfo;
        public Vector<String> mRelatedMapNames;
        public int mRsId; // RsId not saved as part of the recordstore -
        // it is only used at runtime
        public int mUsageCount;

        //reference point for geocode search
        public Coordinate mMatchedPosition;

        //the extend the mapping covers
        public BoundingBox mBoundingBox;


        //if a map is loaded as overlay
        public bool mOverlay;

        // ================================ Constructor ===================================

        private void initMembers()
        {
            // A record id of -1 means the descriptor has not been stored yet; the instance saveRS
            // relies on this to choose between adding and overwriting a record.
            mType = TYPE_MAP;
            mMapInfo = "";
            mRsId = -1;
            mUsageCount = 0;
        }

        public MapDescriptorBase(int type)
        {
            initMembers();
            // The constructor argument overrides the default type, and a Type property read in
            // load can override it again.
            mType = type;
        }

        /**
         * IMinimalMapProjection
         */

        public abstract object getProjectionState();

        public abstract int[] toXyPoint(Coordinate point);

        public abstract Coordinate toCoordinate(int x, int y);

        /**
         * MapDescriptor
         */

        public override String getName()
        {
            return mMapNickName;
        }

        public virtual bool isOverlay()
        {
            return mOverlay;
        }

        public virtual void setOverlay(bool f)
        {
            mOverlay = f;
        }

        /// <summary>
        /// Strips a trailing version marker only when the first '#' is one of the last two
        /// characters: "Alps#2" (length 6, p = 4, r = 3) gives "Alps (v2)" or "Alps", while
        /// "Alps#12" (p = 4, r = 4) is returned unchanged. A '#' at index 0 is never stripped.
        /// </summary>
        public static String getPrintNameFromString(String name, bool withVersion)
        {
            int p = StringEx.indexOf(name, "#");
            int r = StringEx.Length(name) - 3;
            if (p > 0 && p > r)
            {
                int version = 0;
                try
                {
                    // A non-numeric or empty suffix leaves version at 0, so a name ending in '#'
                    // prints with " (v0)".
                    version = IntegerJava.parseInt(StringEx.substring(name, p + 1));
                }
                catch (Exception t)
                {
                }
                String nn = StringEx.substring(name, 0, p);
                String vn = (withVersion ? " (v" + version + ")" : "");
                return nn + vn;
            }
            return name;
        }

        public virtual String getPrintName(bool withVersion)
        {
            return getPrintNameFromString(mMapNickName, withVersion);
        }

        /// <summary>
        /// Tests only the TYPE_LIC bit; isNetMap tests TYPE_NET instead.
        /// </summary>
        public virtual bool isOnlineMap()
        {
            if ((mType & TYPE_LIC) != 0)
            {
                return true;
            }
            return false;
        }

        public virtual IMapLayerImpl.EMapType getDefaultMapLayerType()
        {
            return IMapLayerImpl.EMapType.MAP_TYPE_2D;
        }

        /// <summary>
        /// Copies the manifest fields from md after the base copy; mRelatedMapName, mRsId,
        /// mUsageCount, mMatchedPosition and mOverlay keep this object's values. The bounding box,
        /// content id and license id array are shared by reference, not duplicated. With a null md,
        /// only the base copy runs.
        /// </summary>
        public virtual void transferValues(MapDescriptorBase md)
        {
            base.transferValues(md);
            if (md != null)
            {
                mVersion = md.mVersion;
                mType = md.mType;
                mMapNickName = md.mMapNickName;
                mMapIconName = md.mMapIconName;
                mMapInfo = md.mMapInfo;
                mMapVersion = md.mMapVersion;
                mBoundingBox = md.mBoundingBox;
                mContentKeyId = md.mContentKeyId;
                mEncryptionMode = md.mEncryptionMode;
                mContentId = md.mContentId;
                mLicenseId = md.mLicenseId;
                mRemotekeynr = md.mRemotekeynr;
                mMapVersion = md.mMapVersion;
            }
        }

        /// <summary>
        /// Returns the result of NetContentLoader.requestRemovePropertiesPkFileFromPath for the
        /// stored path when that result is non-null, otherwise the stored path itself.
        /// </summary>
        public virtual String getMapPath(bool includePkFile)
        {
            String mapPath = mMapPath;
            String pkFile = NetContentLoader.requestRemovePropertiesPkFileFromPath(mapPath);
            if (pkFile != null)
            {
                return pkFile;
            }
            else
            {
                return mapPath;
            }
        }



        public virtual int getPreScale()
        {
            return 1;
        }
        // ================================ Serializing ===================================

        public static bool IncludePkFileInPath = true;
        public static bool DontIncludePkFileInPath = false;

        public override void load(bool full, MyHashtable properties, String dbg_file_name)
        {
            base.load(full, properties, dbg_file_name);
            // Name used in error messages; when no file name is given, it falls back to the nick
            // name once that has been read.
            String mdbg = dbg_file_name != null ? dbg_file_name : "";
            try
            {
                int mapVersion = properties.getInt(MAP_VERSION);
                // A MapVersion of 0 is treated as version 1.
                mMapVersion = mapVersion == 0 ? 1 : mapVersion;

                // RuntimeExceptions from these reads are caught below and rethrown with the map
                // name added.
                mVersion = properties.getIntThrow(VERSION);

                String vn = "#" + mMapVersion;
                String mnn = properties.getThrow(MAP_NICK_NAME).ToString();
                // The nick name gets a version suffix: with mMapVersion 3, "Alps" becomes
                // "Alps#3", "Alps#3" stays as it is, and version 1 never gets a suffix.
                mMapNickName = ((mMapVersion == 1) || StringEx.endsWith(mnn, vn)) ? properties.getThrow(MAP_NICK_NAME).ToString() : properties.getThrow(MAP_NICK_NAME) + "#" + mMapVersion;
                mMapIconName = (String)properties.@get(MAP_ICON);
                // The related name and info are read only for atlases whose manifest Version is 9
                // or higher.
                if (mVersion >= 9 && this is MapAtlas)
                {
                    mRelatedMapName = (String)properties.@get(RELATED_MAP_NAME);
                    // For an atlas with map version 3, a related name "Alps" becomes "Alps#3"; a
                    // name that is null, empty or already contains '#' is left unchanged.
                    if(mMapVersion > 1 && mRelatedMapName != null && ! StringEx.isEmpty(mRelatedMapName) && StringEx.indexOf(mRelatedMapName, '#') == -1)
                    {
                        mRelatedMapName += vn;
                    }
                    mMapInfo = properties.getString(MAP_INFO);
                }

                // An explicit Type property overrides the type passed to the constructor.
                if (properties.containsKey(MAP_TYPE))
                {
                    mType = properties.getIntThrow(MAP_TYPE);
                }

                if (mdbg.Equals(""))
                {
                    mdbg = mMapNickName;
                }

                // Without a BoundingBox property the current bounding box is left unchanged.
                String mbv = (String)properties.@get(BOUNDING_BOX);
                if (mbv != null)
                {
                    mBoundingBox = new BoundingBox(mbv);
                }
            }
            catch (RuntimeException e)
            {
                // The message names the map, for example MapDescriptor("Alps#3") followed by the
                // original message.
                throw new System.Exception("MapDescriptor(\"" + mdbg + "\") " + ExceptionEx.getMessage(e));
            }
        }

        /// <summary>
        /// Writes version, type, nick name (including any '#N' suffix added in load), related name,
        /// info, icon and the serialized bounding box, or null when there is none, on top of the
        /// base class properties.
        /// </summary>
        public override MyHashtable toProperties(MyHashtable hashtable, bool full)
        {
            return KeyAndValue.toProperties(base.toProperties(hashtable, full), new KeyAndValue(VERSION, mVersion), new KeyAndValue(MAP_TYPE, mType), new KeyAndValue(MAP_NICK_NAME, mMapNickName), new KeyAndValue(RELATED_MAP_NAME, mRelatedMapName), new KeyAndValue(MAP_INFO, mMapInfo), new KeyAndValue(MAP_ICON, mMapIconName), new KeyAndValue(BOUNDING_BOX, (mBoundingBox != null ? mBoundingBox.serializeToString(): null)));
        }

        public virtual String getSizeKm()
        {
            return null;
        }

        public virtual String getMapDescription(bool withSizeInfo)
        {
            return null;
        }

        public virtual String getMapName()
        {
            return null;
        }

        /// <summary>
        /// Each element is cast; an element that is not a MapDescriptorBase makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static MapDescriptorBase[] convert(java.util.Vector<object> ds)
        {
            MapDescriptorBase[] ms = new MapDescriptorBase[ds.size()];
            for (int n = ds.size(), i = 0; i < n; i++)
            {
                object o = ds.elementAt(i);
                ms[i] = (MapDescriptorBase)o;
            }
            return ms;
        }

        public static MapDescriptorBase[] convert(VectorNS ds)
        {
            MapDescriptorBase[] ms = new MapDescriptorBase[ds.size()];
            for (int i = 0; i < ds.size(); i++)
            {
                object o = ds.elementAt(i);
                ms[i] = (MapDescriptorBase)o;
            }
            return ms;
        }

        /// <summary>
        /// The result holds a1 followed by a2; both arrays must be non-null.
        /// </summary>
        public static MapDescriptorBase[] concat(MapDescriptorBase[] a1, MapDescriptorBase[] a2)
        {
            MapDescriptorBase[] a = new MapDescriptorBase[a1.Length + a2.Length];
            SystemJava.arraycopy(a1, 0, a, 0, a1.Length);
            SystemJava.arraycopy(a2, 0, a, a1.Length, a2.Length);
            return a;
        }

        // ================================ Static helpers ============================

        public static String getRecordStoreName(int type)
        {
            // Only exact values match, so a combined type such as TYPE_NET_MAP yields null; the
            // instance saveRS masks the type down to the map and atlas bits before calling this.
            if (type == TYPE_ATLAS)
            {
                return REC_STORE_NAME_ATLAS;
            }
            else if (type == TYPE_MAP)
            {
                return REC_STORE_NAME_MAP;
            }
            return null;
        }

        /// <summary>
        /// Rebuilds a descriptor from stored record bytes, keeping its record id; any other type
        /// returns null.
        /// </summary>
        public static MapDescriptorBase create(int type, byte[] data, int rs_id)
        {
            if (type == TYPE_ATLAS)
            {
                return MapAtlasUtil.createAtlas(data, rs_id);
            }
            else if (type == TYPE_MAP)
            {
                return new MapDescriptor(data, rs_id);
            }
            return null;
        }

        /// <summary>
        /// With a negative rs_id, returns every record of the store in enumeration order; otherwise
        /// returns only that record. Errors are logged and the method returns null or an array
        /// whose unfilled slots stay null. The enumeration and the store are closed in every case,
        /// and a garbage collection is requested.
        /// </summary>
        public static MapDescriptorBase[] loadRS(int type, int rs_id)
        {
            String rms_name = getRecordStoreName(type);
            RecordStore rs = null;
            RecordEnumeration re = null;
            MapDescriptorBase[] list = null;
            try
            {
                // Opening with the create flag set means a missing store is created empty, which
                // gives an empty array.
                rs = RecordStore.openRecordStore(rms_name, true, RecordStoreMode.DEFAULT);
                re = rs.enumerateRecords(null, null, true);
                if (rs_id < 0)
                {
                    // The array is sized from the record count before enumerating, and the loop
                    // fills it one slot per record.
                    list = new MapDescriptorBase[rs.getNumRecords()];
                    for (int i = 0; re.hasNextElement(); )
                    {
                        int id = re.nextRecordId();
                        list[i++] = create(type, rs.getRecord(id), id);
                    }
                }
                else
                {
                    list = new MapDescriptorBase[1];
                    list[0] = create(type, rs.getRecord(rs_id), rs_id);
                }
            }
            catch (Exception t)
            {
                Log.logErrorNoUi("Load Descriptor", t);
            }
            finally
            {
                try
                {
                    if (re != null)
                    {
                        re.destroy();
                    }
                }
                catch (Exception t)
                {
                }
                try
                {
                    if (rs != null)
                    {
                        rs.closeRecordStore();
                    }
                }
                catch (Exception t)
                {
                }
                rs = null;
                re = null;
                Application.gc();
            }
            return list;
        }

        public static MapDescriptorBase[] loadRS(int type)
        {
            return loadRS(type, -1);
        }

        /// <summary>
        /// Replaces the whole store: deletes it (ignoring any failure, for example when it does not
        /// exist), recreates it and adds each non-null descriptor, writing the new record id back
        /// into its mRsId. Null entries are skipped, and exceptions from adding records propagate
        /// after the store is closed.
        /// </summary>
        public static void saveRS(int type, MapDescriptorBase[] maps)
        {
            String rms_name = getRecordStoreName(type);
            try
            {
                RecordStore.deleteRecordStore(rms_name);
            }
            catch (Exception t)
            {
            }
            RecordStore rs = RecordStore.openRecordStore(rms_name, true, RecordStoreMode.DEFAULT);
            try
            {
                for (int i = 0; i < maps.Length; i++)
                {
                    if (maps[i] != null)
                    {
                        byte[] b = maps[i].getBytes(false);
                        maps[i].mRsId = rs.addRecord(b, 0, b.Length);
                    }
                }
            }
            catch (Exception t)
            {
                throw t;
            }
            finally
            {
                rs.closeRecordStore();
            }
        }

        /// <summary>
        /// Updates the existing record when mRsId is set, otherwise adds a new record and remembers
        /// its id. Errors become a WmException with StringTable.mError_0063 prefixed to the
        /// message.
        /// </summary>
        public virtual void saveRS()
        {
            // Only the map and atlas bits choose the store: for example type 13 (TYPE_NET_LIC_MAP)
            // & 3 = 1, which selects GPS_MAPS.
            RecordStore rs = RecordStore.openRecordStore(getRecordStoreName(mType & (TYPE_MAP | TYPE_ATLAS)), true, RecordStoreMode.DEFAULT);
            try
            {
                byte[] b = getBytes(false);
                if (mRsId != -1)
                {
                    rs.setRecord(mRsId, b, 0, b.Length);
                }
                else
                {
                    mRsId = rs.addRecord(b, 0, b.Length);
                }
            }
            catch (Exception t)
            {
                throw new WmException(StringTable.mError_0063 + ExceptionEx.getMessage(t));
            }
            finally
            {
                try
                {
                    rs.closeRecordStore();
                }
                catch (Exception t)
                {
                }
            }
        }

        /// <summary>
        /// Keeps the descriptors the filter includes, in their original order; the filter must be
        /// non-null.
        /// </summary>
        public static MapDescriptorBase[] filterMaps(MapDescriptorBase[] maps, IMapFilter filter)
        {
            VectorNS mds = new VectorNS();

            for (int i = 0; i < maps.Length; i++)
            {

                if (filter.isMapIncluded(maps[i]))
                {
                    mds.addElement(maps[i]);
                }
            }

            MapDescriptorBase[] md = new MapDescriptorBase[mds.size()];
            for (int i = 0; i < md.Length; i++)
            {

                md[i] = (MapDescriptorBase)mds.elementAt(i);
            }

            return md;
        }

        public virtual bool is3dMap()
        {
            return (mType & TYPE_3D) > 0;
        }

        public virtual bool isVtMap()
        {
            return false;
        }

        /**
         * Does the user have to enter a license before using this map?
         */
        public virtual bool isNetMap()
        {
            // Tests only the TYPE_NET bit: type 5 (TYPE_NET_MAP) is a net map here, while
            // isOnlineMap returns false for it.
            return (mType & TYPE_NET) > 0;
        }

        public virtual int getRsId()
        {
            return mRsId;
        }

        /// <summary>
        /// Cuts everything up to and including the first "/navbr/" (7 characters), so
        /// "/x/navbr/maps/a/map.mf" gives "maps/a/map.mf"; a path without that segment is returned
        /// whole.
        /// </summary>
        public virtual String getMapId()
        {
            String s = getFilePath();
            int l = StringEx.indexOf(s, "/navbr/");
            if (l >= 0)
            {
                s = s.Substring(l + 7);
            }
            return s;
        }

        public abstract String getFilePath();

        /// <summary>
        /// Shows the nick name, including any version suffix.
        /// </summary>
        public override String ToString()
        {
            return getName();
        }

        public abstract MapDescriptor getMapDescriptor();

        public abstract int canOpen(StringBuffer ret_info);

        public abstract int[] containsPosition(Coordinate pos);

        public abstract bool containsLocation(Coordinate location);

        public virtual bool hasNewerVersion()
        {
            return false;
        }
    }
}
