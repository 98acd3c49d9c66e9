/*
 * Keeps an atlas as an ordered list of map references, one per zoom level, together with per-map
 * settings and version data. It also supplies the static catalogue functions that load, reload,
 * search and filter every map descriptor. Loading reads a property table: first the base fields,
 * then licensing fields that depend on the format version, then numbered type/name pairs and
 * aliases; toProperties writes the same keys back. Static getMaps reads stored or freshly scanned
 * maps and atlases, binds each atlas reference to a loaded descriptor by its lowercase name,
 * expands aliases and applies the flag filters. It then merges atlases that share a print name
 * into version groups. Per-instance settings live in mInits and are saved in the property manager
 * under the print name, and the selected zoom level in mCurrentMapIdx drives the delegating
 * methods such as toXyPoint and canOpen.
 */
using System;
using java.util;
using valderen.platform;
using valderen.util;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.util;
using pelvabex.io;
using StringBuffer = java.lang.StringBuffer;
using StringBuilder = java.lang.StringBuilder;

namespace pelvabex.map.descriptor
{
    /// <summary>
    /// A map atlas: a set of map descriptors for the different zoom levels of one map.
    /// </summary>
    public partial class MapAtlas : MapDescriptorBase
    {
        public const string MADEIRA_MAP_ID = "Madeira";
        public const string TOSCANA_MAP_ID = "Toskana";
        public const string KORSIKA_MAP_ID = "Korsika";
        public const string AUSTRIAN_MAP_ID = "AustrianMap";
        public const string SWISS_MAP_ID = "SwissMap";
        public const string KOMPASS_MAP_ID = "Kompass";

        public const string MAP_SIZE_MB = "mapSizeMB";
        public const string MAP_PRE_SCALE = "MapBigScale";
        public const string MAP_CUR_USE_VERSION = "MapCurUseVersion";
        public const string MAP_ONLINE_KEY = "OnlineKey";
        public const string NickNameOpenStreetMap = "OpenStreetMap";
        public const string NickNameOpenCycleMap = "OpenCycleMap";
        public const string NickNameVtmWorld = "Vektorkarte World";

        public const string MAP_NAME = "mapName";
        public const string MAP_NAME_NO_SUB = "MapName";
        public const string MAP_TYPE = "mapType";

        public const string MAP_DESCRIPTION = "MapDescription";
        public const string DEFAULT_TYPE = "default";

        public const string MAP_RELATED_NAME = "MapRelatedName";
        public const string MAX_DIGITAL_ZOOM = "MaxDigitalZoom";

        public const string PropDisableDemoMode = "DisableDemoMode";
        public const string PropBlockOverviewMapLevels = "BlockOverviewMapLevels";
        public const string PropIs3dAllowed = "Is3dAllowed";
        /// <summary>
        /// Set from the string table; transformMapName returns it in place of the nickname "eu",
        /// whatever its case.
        /// </summary>
        public static string Heightmap = StringTable.mHeightData;
        /// <summary>
        /// When true, is3dAllowed returns true whatever the atlas's own mIs3dAllowed flag says.
        /// </summary>
        public static bool AllowExportedMaps = false;

        public bool mDisableDemoMode;
        public bool mBlockOverviewMapLevels;
        public bool mIs3dAllowed;


        /// <summary>
        /// Bit flags that callers combine with | and pass to getMaps. For example, INCLUDE_ATLANTEN
        /// | FORCE_RELOAD is 5, and getMapsInternal tests each bit with a mask.
        /// </summary>
        public const int INCLUDE_ATLANTEN = 1;
        public const int INCLUDE_MAPS = 2;
        public const int FORCE_RELOAD = 4;
        public const int SORT_ASCENDING = 8;
        /// <summary>
        /// getMapsInternal stores this bit as drop_used_maps. When the bit is absent, maps with a
        /// nonzero mUsageCount (those bound to an atlas level) are filtered out; when it is set,
        /// they are kept.
        /// </summary>
        public const int INCLUDE_USED_MAPS = 16;
        public const int INCLUDE_ONLINE = 32;
        public const int ONLY_3D = 128;
        public const int INCLUDE_3D = 256;
        /// <summary>
        /// Sentinel accepted by setCurrentMapIdx, which turns it into the index of the last zoom
        /// level.
        /// </summary>
        public new const int LAST_ZOOM_LEVEL = 999999;

        public bool mIsIncomplete;
        public string mMapDescription;
        /// <summary>
        /// Zoom levels in order. resolveMapnames and refreshZoomIndexes write each element's
        /// position into its map's mMapZoomIndex. Element 0 serves as the representative level for
        /// getMapVersion, getSizeKm, isOsmMap and the virtual OSM level.
        /// </summary>
        public Vector<MapReference> mMaps;
        /// <summary>
        /// Index into mMaps used by getMapDescriptor() and therefore by toXyPoint, toCoordinate,
        /// canOpen and getProjectionState.
        /// </summary>
        public int mCurrentMapIdx;
        public int mSizeMB;
        /// <summary>
        /// Stays null until load finds an "alias0" key. getAliasAtlas returns null while it is
        /// null.
        /// </summary>
        public VectorNS<Alias> mAliases;
        /// <summary>
        /// Per-map user settings such as the used version, the pre-scale and the online key. Each
        /// setter serialises the whole hash back through updateProperty.
        /// </summary>
        public ParameterHash mInits;
        /// <summary>
        /// Version group of atlases that share a print name, filled by handleAtlasVersions. Online
        /// members receive the shared list in getCurrentVersionAtlas, and atlases kept offline in
        /// the result are given a fresh empty list.
        /// </summary>
        public VectorNS<MapAtlas> mAtlasVersions;

        /// <summary>
        /// May hold several ids separated by commas; getProductIds splits them.
        /// </summary>
        public string mProductId;

        public string mMapName, mMapRelatedName;

        private void initMembers()
        {
            mMaps = new Vector<MapReference>();
            mInits = new ParameterHash();
        }

        /// <summary>
        /// Only the online key from mInits is appended; z, col and row do not affect the result.
        /// For example, url "t.png" with key "abc" gives "t.png?abc", while a key of two characters
        /// or fewer leaves the url unchanged.
        /// </summary>
        public virtual string applyKey(string url, int z, int col, int row)
        {
            string onlineKey = getOnlineKey();
            if (onlineKey != null && onlineKey.Length > 2)
            {
                return url + "?" + onlineKey;
            }
            return url;
        }


        /// <summary>
        /// mMaps is assigned by reference, so both atlases share one list afterwards. getAliasAtlas
        /// calls cloneMapReferences right after this so the alias gets its own list.
        /// </summary>
        public virtual void transferValuesFromAtlas(MapAtlas from)
        {
            transferValues(from);
            mDisableDemoMode = from.mDisableDemoMode;
            mBlockOverviewMapLevels = from.mBlockOverviewMapLevels;
            mIs3dAllowed = from.mIs3dAllowed;
            mIsIncomplete = from.mIsIncomplete;
            mMapDescription = from.mMapDescription;
            mMaps = from.mMaps;
            mCurrentMapIdx = from.mCurrentMapIdx;
            mSizeMB = from.mSizeMB;
        }


        public virtual bool isVirtualHd()
        {
            return false;
        }

        public virtual void setDescription(string description)
        {
            mMapDescription = description;
        }

        /// <summary>
        /// Falls back to the generic atlas manifest name when no path has been set.
        /// </summary>
        public override string getFilePath()
        {
            if (mMapPath != null)
                return mMapPath;

            return MapDescriptorBase.ATLAS_MANIFEST;
        }

        /// <summary>
        /// "a,b" gives {"a","b"}, with at most 999 parts. A single id becomes a one-element array,
        /// and null comes back when no product id is loaded.
        /// </summary>
        public virtual string[] getProductIds()
        {
            if (mProductId == null)
                return null;
            if (mProductId.IndexOf(',') >= 0)
                return StringHelper.split(mProductId, ',', 999);
            else
                return new string[] { mProductId };
        }


        /// <summary>
        /// The value 2 passed to the base is the same record type that load() and saveRS use for
        /// atlases, while plain maps are saved under 1.
        /// </summary>
        protected MapAtlas():base(2)
        {
            initMembers();
        }

        /// <summary>
        /// Paths containing "/net/" pass 14 to the base instead of 2. The path is set after the
        /// full load, so load cannot rely on mMapPath.
        /// </summary>
        public MapAtlas(string file_name) : base((file_name.IndexOf("/net/") == -1) ? 2 : 14)
        {
            initMembers();
            load(true, file_name);
            this.setMapPath(file_name);
        }

        // needed for reloading maps from RS for JPhones.
        public MapAtlas(byte[] data, int rs_id) : base(2)
        {
            // initMembers must run before load because load appends to mMaps and replaces mInits.
            initMembers();
            load(false, data, "");
            // Set after loading, so the record id is not overwritten by anything load assigns.
            mRsId = rs_id;
        }

        public MapAtlas(MyHashtable properties) : base(2)
        {
            initMembers();
            load(false, properties, "");
        }

        public MapAtlas(java.io.InputStream @is) : base(2)
        {
            initMembers();
            load(false, @is, "");
        }

        public override IMapLayerImpl.EMapType getDefaultMapLayerType()
        {
            if (isVtMap())
                return IMapLayerImpl.EMapType.MAP_TYPE_VECTOR;
            return IMapLayerImpl.EMapType.MAP_TYPE_2D;
        }


        /// <summary>
        /// Returns 0 when the atlas has no levels or when the first level's manifest cannot be
        /// read; the error is logged.
        /// </summary>
        public virtual int getMapVersion()
        {
            if (mMaps.size() > 0)
            {
                try
                {
                    MapReference mr = mMaps.elementAt(0);
                    // The path is the directory of mMapPath with a trailing slash, then the first
                    // reference's map name, then "/map.mf". The version therefore comes from the
                    // first level's own manifest, not from the atlas properties.
                    MapDescriptor md = new MapDescriptor(StringHelper.ensureSlashAtTheEnd(FileIo.getDirectoryFromPath(mMapPath)) + mr.mMapName + "/map.mf");
                    return md.getDetail().mMapVersion;
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("MapAtlas.getMapVersion() " + e);
                    e.printStackTrace();
                }
            }
            return 0;
        }


        public static string transformMapName(string str)
        {
            if (System.StringEx.equalsIgnoreCase(str, "eu"))
                return MapAtlas.Heightmap;

            return str;
        }


        public override string getMapName()
        {
            return transformMapName(this.mMapNickName);
        }

        /// <summary>
        /// Level 0 is the template: its tile URL, tile size, HD flag and type are copied into a
        /// world-wide descriptor spanning latitudes ±85 and longitudes ±179.999. The cast to
        /// MapTileInfoOsm throws if level 0 uses another tile info type; addVirtualOsmDetailZoom
        /// catches that.
        /// </summary>
        public virtual MapDescriptor createVirtualOpenMapDescriptor(int zoomlevel)
        {
            MapDescriptor osm = getMapDescriptor(0);
            Coordinate ul = new Coordinate(85d, -179.999, 0f);
            Coordinate ur = new Coordinate(85d, 179.999, 0f);
            Coordinate bl = new Coordinate(-85d, 179.999, 0f);
            bool isHd = false;
            if (osm.getDetail().mMapProjection is OsmProjection)
            {
                isHd = ((OsmProjection)osm.getDetail().mMapProjection).isHd();
            }

            // The nickname is the template's nickname plus "-" and the zoom, for example "X-16"
            // for zoom 16.
            MapDescriptor vt = MapDescriptorUtil.createOpenMapDescriptor(null, ((MapTileInfoOsm)osm.getDetail().mMapTileInfo).getOrigUrl(), osm.getDetail().mTiledWidth, osm.getDetail().mTiledHeight, ul, ur, bl, zoomlevel, isHd, osm.mMapNickName + "-" + zoomlevel, osm.mType);
            // Marks the descriptor as generated rather than read from a manifest.
            vt.getDetail().mVirtual = true;
            return vt;
        }

        /// <summary>
        /// Adds one finer OSM level in front of the current first level. For example, if level 0 is
        /// OSM zoom 15, a virtual zoom 16 descriptor named "Zoom 16" becomes level 0.
        /// </summary>
        public virtual void addVirtualOsmDetailZoom()
        {
            try
            {
                int osmZoom = getMapDescriptor(0).getOsmZoomLevel();
                // Non-OSM first levels report a negative zoom (see isOsmMap), so nothing is added
                // for them.
                if (osmZoom > 0)
                {
                    int target = osmZoom + 1;
                    MapDescriptor vt = createVirtualOpenMapDescriptor(target);
                    MapReference mr = new MapReference(this, "Zoom " + target, vt.mMapNickName);
                    mr.setMap(vt);
                    mMaps.insertElementAt(mr, 0);
                    // The insertion shifts every level up by one, so the index is raised to keep
                    // the same level selected. The zoom indexes are then renumbered.
                    mCurrentMapIdx++;
                    refreshZoomIndexes();
                }
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("addVirtualOsmDetailZoom", e);
            }
        }

        /// <summary>
        /// Every reference must already have a map, otherwise the loop throws on getMap().
        /// </summary>
        public virtual void refreshZoomIndexes()
        {
            for (int n = 0; n < mMaps.size(); n++)
            {
                mMaps.elementAt(n).getMap().mMapZoomIndex = n;
            }
        }


        public override string getMapDescription(bool withSizeInfo)
        {
            return getMapDescription(withSizeInfo, false);
        }

        /// <summary>
        /// Prefix match on the nickname against the six map ID constants, so "SwissMap 2" counts as
        /// well. A null nickname throws here.
        /// </summary>
        public virtual bool isLicenseMap()
        {
            return 
                mMapNickName.StartsWith(KOMPASS_MAP_ID) ||
                mMapNickName.StartsWith(SWISS_MAP_ID) ||
                mMapNickName.StartsWith(AUSTRIAN_MAP_ID)
                || mMapNickName.StartsWith(MADEIRA_MAP_ID)
                || mMapNickName.StartsWith(KORSIKA_MAP_ID)
                || mMapNickName.StartsWith(TOSCANA_MAP_ID);
        }

        /// <summary>
        /// Each related map name goes on its own tab-indented line. In non-simple mode a header
        /// preceded by two blank lines comes first. Returns "" when no related names exist.
        /// </summary>
        public virtual string getRelatedMapsInfoString(bool simple)
        {
            if (mRelatedMapNames != null)
            {
                StringBuilder sb = new StringBuilder();
                if (simple == false)
                {
                    sb.append("\n" + "\n" + StringTable.mContainedOfflineMaps);
                }

                foreach (string relatedMap in mRelatedMapNames)
                {
                    sb.append("\n").append("\t");
                    sb.append(MapDescriptorBase.getPrintNameFromString(relatedMap, true));
                }
                return sb.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds a one-line summary: online or offline, then "/ license" for license maps, then
        /// the description and optional size joined by the string helper, and finally any
        /// related-map lines.
        /// </summary>
        public virtual string getMapDescription(bool withSizeInfo, bool additionalInfo)
        {
            const string dbg_wo_sl = " / ";
            string desc = isOnlineMap() ? StringTable.mTypeMapOnline : StringTable.mTypeMapOffline;
            if (isLicenseMap())
            {
                desc = desc + dbg_wo_sl + StringTable.mTypeMapLicense;
            }

            string nearby_maps = "";
            string siz = "";
            if (withSizeInfo)
            {
                nearby_maps = getRelatedMapsInfoString(false);

                string size = getSizeKm();
                // A null size from getSizeKm is shown as the worldwide text rather than as an
                // empty size.
                siz = (size != null) ? StringTable.mMapSize + " " + size : StringTable.mMapSizeWorldwide;
            }


            // With additionalInfo the raw nickname replaces the preprocessed description text.
            string description = (additionalInfo) ? mMapNickName : MapUtil.praeprocessDescription(mMapDescription);

            string result = 
                    StringHelper.concatStrings2(desc, StringHelper.concatStrings2(description, siz, " "), dbg_wo_sl) + nearby_maps;


            return result;
        }

        public virtual IHeaderMetaInfo getHeaderInfo()
        {
            // Reads the header of the package file found at the full map path.
            return FileDB.getPk2Header(getMapPath(true));
        }

        /// <summary>
        /// Loads the atlas from its properties.
        /// </summary>
        public override void load(bool full, MyHashtable properties, string dbg_file_name)
        {
            // The base load runs first, so its mVersion remains the fallback when this table
            // stores version 0.
            base.load(full, properties, dbg_file_name);

            mMapDescription = (string)properties.get(MAP_DESCRIPTION);
            int version = properties.getInt(MapDescriptorBase.VERSION);
            this.mVersion = (version == 0)? this.mVersion :version;
            // Format version 10 and above also carries the content id, license id, encryption
            // mode, key numbers and map version. Older tables only provide the product id and the
            // two names.
            if (mVersion >= 10)
            {
                string s = properties.getString(MapDescriptorBase.CONTENT_ID);
                if (s != null)
                {
                    // A missing or blank content id leaves mContentId as it was instead of
                    // creating an empty one.
                    if (s.Trim().Length > 0)
                    {
                        mContentId = new ContentId(s);
                    }
                }

                string lid = properties.getString(MapDescriptorBase.LICENSE_ID);
                if (lid != null)
                {
                    if (lid.Trim().Length > 0)
                    {
                        // The license id is stored as hex text and converted to bytes here;
                        // toProperties converts it back with bytes2hex.
                        mLicenseId = StringHelper.hex2bytes(lid);
                    }
                }

                this.mEncryptionMode = properties.getInt(MapDescriptor.ENCRYPTION_MODE_ID);
                this.mContentKeyId = properties.getInt(MapDescriptor.CONTENT_KEY_ID);
                this.mRemotekeynr = properties.getInt(MapDescriptorBase.REMOTEKEY_NR);
                this.mProductId = (string)properties.get(MapDescriptor.PRODUCT_ID);

                this.mMapName = (string)properties.get(MAP_NAME_NO_SUB);
                this.mMapRelatedName = (string)properties.get(MAP_RELATED_NAME);
                
                int tMapVersion = properties.getInt(MapDescriptor.MAP_VERSION);
                // A stored 0 becomes 1, matching areVersionsEquals, which treats any version below
                // 1 as 1.
                mMapVersion = (tMapVersion == 0) ? 1 : tMapVersion;
            }
            else
            {
                this.mProductId = (string)properties.get(MapDescriptor.PRODUCT_ID);
                this.mMapName = (string)properties.get(MAP_NAME_NO_SUB);
                this.mMapRelatedName = (string)properties.get(MAP_RELATED_NAME);
            }



            // Reads mapType0/mapName0, mapType1/mapName1 and so on until the first missing type. A
            // type whose name is missing makes getThrow fail, which also ends the list. For
            // example, with mapType0, mapName0 and mapType1 present but mapName1 absent, only one
            // reference is created.
            int i = 0;
            while (true)
            {
                try
                {
                    string type = (string)properties.get(MAP_TYPE + i);
                    if (type == null)
                        break;
                    string name = properties.getThrow(MAP_NAME + i);
                    MapReference mr = new MapReference(this, type, name);
                    // References carry only names at this point; resolveMapnames later binds them
                    // to loaded descriptors.
                    mMaps.addElement(mr);
                }
                catch (Exception)
                {
                    break;
                }
                i++;
            }

            this.mDisableDemoMode = properties.getBool(PropDisableDemoMode);
            this.mBlockOverviewMapLevels = properties.getBool(PropBlockOverviewMapLevels);
            this.mIs3dAllowed = properties.getBool(PropIs3dAllowed);
            this.mSizeMB = properties.getInt(MAP_SIZE_MB);

            // Aliases are read from "alias0" upward until the first missing or empty value. Each
            // Alias receives its position as its index.
            for (i = 0; ; i++)
            {
                string key = "alias" + i;
                string value = properties.getString(key);
                if (value == null || value.Length == 0)
                    break;

                if (mAliases == null)
                    mAliases = new VectorNS<Alias>();
                mAliases.addElement(new Alias(i, value));
            }

            // Must run after the base load because the settings key is the print name derived from
            // the loaded data.
            loadMapSettings();
        }

        public virtual void loadMapSettings()
        {
            // Settings are stored under the print name, so atlases with equal print names share
            // one settings entry.
            string map_settings_s = LibMain.getContext().getPropertyManager().getProperty(getPrintName(false));
            if (map_settings_s != null)
            {
                // map settings were saved with the old (deprecated) way -> reset
                if (map_settings_s.StartsWith("true") || map_settings_s.StartsWith("false"))
                {
                    LibMain.getContext().getPropertyManager().setProperty(getPrintName(false), "");
                }
            }
            mInits = new ParameterHash(map_settings_s);
        }

        /// <summary>
        /// Version 0 is stored as 1. The change is persisted at once through updateProperty.
        /// </summary>
        public virtual void setCurUseVersion(int version)
        {
            if (version == 0)
                version = 1;
            mInits.put(MAP_CUR_USE_VERSION, version + "");
            updateProperty();
        }

        /// <summary>
        /// An offline atlas uses the setting of the first online version in its group if there is
        /// one. After handleAtlasVersions gives offline atlases empty groups, they fall back to
        /// their own setting.
        /// </summary>
        public virtual int getCurUseVersion()
        {
            if (isOnlineMap() == false)
            {
                VectorNS<MapAtlas> olv = getOnOrOfflineVersions(true, null);
                if (olv.size() > 0)
                {
                    return olv.get(0).getCurUseVersion();
                }
            }
            return mInits.getInt(MAP_CUR_USE_VERSION);
        }

        /// <summary>
        /// Stored as text in mInits and persisted immediately; getPreScale parses it back with
        /// getInt.
        /// </summary>
        public virtual void setPreScale(int s)
        {
            mInits.put(MAP_PRE_SCALE, s + "");
            updateProperty();
        }

        public override int getPreScale()
        {
            return mInits.getInt(MAP_PRE_SCALE);
        }

        /// <summary>
        /// The key is persisted immediately and later appended to tile URLs by applyKey.
        /// </summary>
        public virtual void setOnlineKey(string k)
        {
            mInits.put(MAP_ONLINE_KEY, k);
            updateProperty();
        }

        public virtual string getOnlineKey()
        {
            return mInits.getString(MAP_ONLINE_KEY);
        }

        /// <summary>
        /// Saves the serialised mInits under the print name. Any exception is swallowed, so a
        /// failed save leaves the change in memory only.
        /// </summary>
        public virtual void updateProperty()
        {
            try
            {
                if (mInits != null)
                {
                    string curval = mInits.ToString();
                    PropertyManagerMe.getInstance().setProperty(getPrintName(false), curval);
                }

            }
            catch (Exception)
            {
            }
        }


        #region  online only
        /// <summary>
        /// Acts on the atlas passed in, not on this one. It replaces that atlas's list with clones
        /// whose maps are MapDescriptorAlias copies pointing back to it, so location tests and
        /// equality resolve through the alias atlas.
        /// </summary>
        public virtual void cloneMapReferences(MapAtlas atlas)
        {
            Vector<MapReference> v1 = new Vector<MapReference>();
            foreach (MapReference mr1 in atlas.mMaps)
            {
                MapReference mr2 = mr1.cloneMapReference();
                mr2.setAtlas(atlas);
                if (mr1.getMap() != null)
                {
                    MapDescriptorAlias mda = new MapDescriptorAlias();
                    mda.transferValuesMapDescriptor(mr1.getMap());
                    mda.setAtlas(atlas);
                    mr2.setMap(mda);
                }
                else
                {
                    // A reference without a map is still added to the new list after the log
                    // entry.
                    shared.valderen.util.Log.logErrorNoUi("***** Should not happen!");
                }

                v1.add(mr2);
            }
            atlas.mMaps = v1;
        }

        /// <summary>
        /// "Name" with version 3 gives "Name#3"; versions of 1 or less leave the name unchanged.
        /// </summary>
        public static string addVersionToName(string name, int version)
        {
            if (version > 1)
            {
                return name + "#" + version;
            }
            return name;
        }

        /// <summary>
        /// Only online atlases with aliases produce alias atlases, and each gets this atlas's
        /// values, the alias name and description, and its own cloned levels. Null is returned
        /// otherwise.
        /// </summary>
        public virtual VectorNS<MapAtlas> getAliasAtlas()
        {
            if (mAliases != null && this.isOnlineMap())
            {
                VectorNS<MapAtlas> aliases = new VectorNS<MapAtlas>();
                foreach (Alias alias in mAliases)
                {
                    MapAtlasAlias maa = new MapAtlasAlias(this, alias);
                    maa.transferValuesFromAtlas(this);
                    maa.mMapName = alias.getName();
                    // The nickname gets the version suffix. Since Equals and hashCode use the
                    // nickname, alias atlases of different map versions stay distinct.
                    maa.mMapNickName = addVersionToName(alias.getName(), maa.mMapVersion);
                    maa.mMapDescription = alias.getDescription();
                    cloneMapReferences(maa);
                    aliases.add(maa);
                }
                return aliases;
            }
            return null;
        }
        #endregion

        public virtual bool shouldDisableDemoMode()
        {
            return mDisableDemoMode;
        }

        public virtual bool shouldBlockOverviewMapLevels()
        {
            return mBlockOverviewMapLevels;
        }

        /// <summary>
        /// The static AllowExportedMaps switch overrides the per-atlas flag.
        /// </summary>
        public virtual bool is3dAllowed()
        {
            if (AllowExportedMaps)
                return true;
            return mIs3dAllowed;
        }

        public override bool isVtMap()
        {
            // A substring test: any map info containing "vt" counts as a vector map.
            return mMapInfo != null && mMapInfo.Contains("vt");
        }

        public static MapDescriptorBase[] load()
        {
            // Reads the atlas records (type 2) written by saveRS in getMapsInternal.
            return MapDescriptorBase.loadRS(2);
        }

        /// <summary>
        /// Existing MapAtlasAlias entries are dropped and regenerated from their atlases. Each
        /// atlas is followed directly by its fresh aliases, so calling this twice does not
        /// duplicate them.
        /// </summary>
        public static MapDescriptorBase[] addAliases(MapDescriptorBase[] descriptors)
        {
            VectorNS<MapDescriptorBase> result = new VectorNS<MapDescriptorBase>();
            foreach (MapDescriptorBase mapDescriptor in descriptors)
            {
                if ((mapDescriptor is MapAtlasAlias) == false)
                    result.add(mapDescriptor);
                if (mapDescriptor is MapAtlas)
                {
                    MapAtlas atlas = (MapAtlas)mapDescriptor;
                    VectorNS<MapAtlas> aliases = atlas.getAliasAtlas();
                    if (aliases != null)
                    {
                        foreach (MapAtlas alias in aliases)
                            result.add(alias);
                    }
                }
            }

            return result.toArray<MapDescriptorBase>(new MapDescriptorBase[result.size()]);
        }

        /// <summary>
        /// Exact, case-sensitive comparison; the first match wins. An element with a null nickname
        /// throws.
        /// </summary>
        public static MapDescriptorBase findMapByNickname(MapDescriptorBase[] maps, string nickName)
        {
            for (int i = 0; i < maps.Length; i++)
            {
                if (maps[i].mMapNickName.Equals(nickName))
                    return maps[i];
            }
            return null;
        }

        /// <summary>
        /// Assumes every element of atlanten is a MapAtlas; any other type fails the cast.
        /// </summary>
        public static void resolveMapnames(MapDescriptorBase[] maps, MapDescriptorBase[] atlanten)
        {
            Hashtable hash = LoadableObject.array2hash(maps);
            for (int i = 0; i < atlanten.Length; i++)
            {
                ((MapAtlas)atlanten[i]).resolveMapnames(hash);
            }
        }

        /// <summary>
        /// Looks each reference up by its lowercase name. References that do not resolve to a
        /// MapDescriptor are removed, and i-- keeps the following element from being skipped.
        /// Resolved maps get their final position as zoom index and a higher usage count, which
        /// MyIMapFilter4 reads.
        /// </summary>
        public virtual void resolveMapnames(Hashtable hash)
        {
            for (int i = 0; i < mMaps.size(); i++)
            {
                MapReference mr = mMaps.elementAt(i);
                object md = hash.get(mr.mMapName.ToLower());
                if (md != null && md is MapDescriptor)
                {
                    mr.setMap((MapDescriptor)md);
                    mr.getMap().mMapZoomIndex = i;
                    mr.getMap().mUsageCount++;
                }
                else
                {
                    mMaps.removeElementAt(i);
                    i--;
                }
            }
        }


        /// <summary>
        /// Returns text only when the content id value is longer than 10; otherwise null.
        /// </summary>
        public static string contentId2String(ContentId contentId)
        {
            if (contentId != null)
            {
                if (contentId.mContentId != null)
                {
                    if (contentId.mContentId.Length > 10)
                        return contentId.mContentId.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Mirrors load: the same keys are written so a later load restores the atlas. The
        /// version-10 fields are written only for version 10 and above, and a null content id is
        /// stored as "".
        /// </summary>
        public override MyHashtable toProperties(MyHashtable hashtableE, bool full)
        {
            MyHashtable ht = base.toProperties(hashtableE, full);
            KeyAndValue.toProperties(ht,
                    new KeyAndValue(MapAtlas.PropDisableDemoMode, mDisableDemoMode),
                    new KeyAndValue(MapAtlas.PropBlockOverviewMapLevels, mBlockOverviewMapLevels),
                    new KeyAndValue(MapAtlas.PropIs3dAllowed, mIs3dAllowed),
                    new KeyAndValue(MAP_SIZE_MB, mSizeMB),
                    new KeyAndValue(MAP_RELATED_NAME, mMapRelatedName),

                    new KeyAndValue(MAP_DESCRIPTION, mMapDescription));
            if (mVersion >= 10)
            {
                KeyAndValue.toProperties(ht,
                    new KeyAndValue(CONTENT_ID, (mContentId == null) ? "" : mContentId.ToString()),
                    new KeyAndValue(LICENSE_ID, StringHelper.bytes2hex(mLicenseId)),
                    new KeyAndValue(ENCRYPTION_MODE_ID, mEncryptionMode),
                    new KeyAndValue(CONTENT_KEY_ID, mContentKeyId),
                    new KeyAndValue(MAP_NAME_NO_SUB, mMapName),
                    new KeyAndValue(PRODUCT_ID, mProductId),
                    new KeyAndValue(MAP_VERSION, mMapVersion),
                    new KeyAndValue(REMOTEKEY_NR, mRemotekeynr));

            }
            else
            {
                KeyAndValue.toProperties(ht,
                    new KeyAndValue(MAP_NAME_NO_SUB, mMapName),
                    new KeyAndValue(PRODUCT_ID, mProductId));
            }
            if (mMaps != null)
            {
                int i = 0;
                foreach (MapReference mr in mMaps)
                {
                    // Keys are numbered by list position from 0, matching the loop in load that
                    // stops at the first gap.
                    KeyAndValue.toProperties(ht,
                        new KeyAndValue[]{new KeyAndValue(MAP_NAME + i, mr.mMapName),
                                            new KeyAndValue(MAP_TYPE + i, mr.mMapType)});
                    i++;
                }
            }
            if (mAliases != null)
            {
                int i = 0;
                foreach (Alias alias in mAliases)
                {
                    KeyAndValue.toProperties(ht,
                        new KeyAndValue("alias" + i, alias.serialize(new java.lang.StringBuffer()).ToString()));
                    i++;
                }
            }
            return ht;
        }

        public static MapDescriptorBase getMap(int map_rs_id)
        {
            // Loads the single atlas record with this id and returns the first element of the
            // result.
            return MapDescriptorBase.loadRS(2, map_rs_id)[0];
        }

        /// <summary>
        /// Searches the cached atlases without reloading. For atlases getMapId adds the "@" prefix,
        /// so mapId must include it to match one.
        /// </summary>
        public static MapDescriptorBase getMapById(string mapId)
        {
            if (mapId == null)
                return null;
            MapDescriptorBase[] maps = getMaps(INCLUDE_ATLANTEN);
            for (int i = 0; i < maps.Length; i++)
            {
                if (mapId.Equals(maps[i].getMapId()))
                    return maps[i];
            }
            return null;
        }

        /// <summary>
        /// Only the first level's content id is compared, and the given id's length is passed as
        /// the length to compare.
        /// </summary>
        public static MapAtlas getMapByContentId(byte[] contentId)
        {
            if (contentId == null)
                return null;
            MapDescriptorBase[] maps = getMaps(INCLUDE_ATLANTEN);
            for (int i = 0; i < maps.Length; i++)
            {
                if (maps[i] is MapAtlas)
                {
                    MapAtlas atlas = (MapAtlas)maps[i];
                    if (atlas.size() > 0)
                    {
                        MapDescriptor mdFirst = atlas.getMapDescriptor(0);

                        if (mdFirst != null)
                        {
                            if (mdFirst.getContentId() != null)
                            {
                                if (StringHelper.Equals(contentId, 0, mdFirst.getContentId().mContentId, 0, contentId.Length))
                                {
                                    return atlas;
                                }
                            }
                        }
                    }
                }

            }
            return null;
        }

        public static MapDescriptorBase getMapByNickName(string mapNickName)
        {
            if (mapNickName == null)
                return null;
            MapDescriptorBase[] maps = getMaps(INCLUDE_ATLANTEN);
            return findMapByNickname(maps, mapNickName);
        }

        /// <summary>
        /// Directories are stripped, so "/a/b/atlas.mf" becomes "atlas.mf". After a forced reload,
        /// the first map whose file path contains that text as a substring is returned.
        /// </summary>
        public static MapDescriptorBase getMapByFileName(string name)
        {
            if (name == null)
                return null;
            int p = name.LastIndexOf('/');
            if (p != -1)
            {
                name = name.Substring(p + 1);
            }
            MapDescriptorBase[] maps = getMaps(INCLUDE_ATLANTEN | FORCE_RELOAD);
            for (int i = 0; i < maps.Length; i++)
            {
                if (maps[i].getFilePath().Contains(name))
                    return maps[i];
            }
            return null;
        }

        /// <summary>
        /// Among maps that contain the location, picks the one with the largest getDiff against the
        /// current level. Maps whose nickname is a prefix of the current nickname are skipped,
        /// which excludes the current map itself.
        /// </summary>
        public static MapDescriptorBase findNextMap(MapDescriptorBase currentMap, Coordinate location, MapDescriptorBase[] maps)
        {
            MapDescriptorBase nextMap = null;
            double largestDiff = 0;

            try
            {
                MapDescriptor mdCurrent = currentMap.getMapDescriptor();
                if (maps == null)
                    maps = getMaps(INCLUDE_ATLANTEN | INCLUDE_MAPS);

                for (int n = 0; n < maps.Length; n++)
                {
                    MapDescriptor newMapDescriptor = maps[n].getMapDescriptor();
                    if (currentMap.mMapNickName.StartsWith(newMapDescriptor.mMapNickName) == false && newMapDescriptor.containsPosition(location) != null)
                    {
                        double diff = mdCurrent.getDiff(newMapDescriptor);
                        // Starting at 0 with a strict comparison means a candidate needs a
                        // positive diff; for diffs 0.5 and 2 the second wins. If none is positive,
                        // null is returned.
                        if (largestDiff < diff)
                        {
                            largestDiff = diff;
                            nextMap = maps[n];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("", e);
            }

            return nextMap;
        }


        /// <summary>
        /// Requests 3D maps only. An atlas whose first descriptor is in package mode is returned at
        /// once; otherwise the last non-empty atlas seen is the result, or null.
        /// </summary>
        public static MapAtlas getHeightMap()
        {
            MapAtlas result = null;
            try
            {
                MapDescriptorBase[] maps = getMaps(ONLY_3D | INCLUDE_MAPS | INCLUDE_ATLANTEN);
                if (maps != null)
                {
                    foreach (MapDescriptorBase desc in maps)
                    {
                        if (desc is MapAtlas)
                        {
                            MapAtlas atlas = (MapAtlas)desc;
                            if (atlas.size() > 0)
                            {
                                result = atlas;
                                MapDescriptor mapDescriptor = (desc).getMapDescriptor();
                                if (mapDescriptor != null)
                                {
                                    if (mapDescriptor.isPackageMode())
                                    {
                                        return (MapAtlas)desc;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("getHeightMap()", ex);
            }
            return result;
        }
        /// <summary>
        /// Decides whether 2 maps are related.
        /// </summary>
        public virtual bool isRelatedMapForThis(MapDescriptorBase map)
        {
            if (map is MapAtlas)
            {
                MapAtlas currentMap = (MapAtlas)map;

                // An atlas is not related to itself or to another atlas with the same nickname.
                if (StringHelper.Equals(currentMap.mMapNickName, mMapNickName))
                {
                    return false;
                }

                // Hard-wired pair of nicknames that are treated as related regardless of version.
                if (currentMap.mRelatedMapName != null && mMapNickName.Equals("Österreich/Südtirol") && currentMap.mRelatedMapName.Equals("Österreich"))
                {
                    return true;
                }

                // The relation is one-way: the other atlas must name this one, by nickname or map
                // name and ignoring case, as its related map, and the map versions must be equal.
                if (mMapNickName != null && mMapNickName.equalsIgnoreCase(currentMap.mRelatedMapName) && currentMap.mMapVersion == this.mMapVersion)
                {
                    return true;
                }

                if (mMapName != null && mMapName.equalsIgnoreCase(currentMap.mRelatedMapName) && currentMap.mMapVersion == this.mMapVersion)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Clears old related names and per-level links first, so repeated calls rebuild rather
        /// than accumulate. Returns true if any related atlas was linked.
        /// </summary>
        public virtual bool initRelatedMaps(MapDescriptorBase[] maps)
        {
            bool hasRelatedMaps = false;
            if (this.mRelatedMapNames != null)
                this.mRelatedMapNames.clear();
            foreach (MapReference mr in this.mMaps)
            {
                if (mr != null)
                    mr.getMap().clearRelatedMaps();
            }

            for (int i = 0; i < maps.Length; i++)
            {
                MapDescriptorBase mapDescriptor = maps[i];
                if (isRelatedMapForThis(mapDescriptor))
                {
                    MapAtlas atlas = (MapAtlas)mapDescriptor;

                    // The linking strategy depends on whether this atlas is OSM-based, not on the
                    // kind of the other atlas.
                    if (isOsmMap())
                    {
                        if (addRelatedMapsOsm(atlas))
                            hasRelatedMaps = true;
                    }
                    else
                    {
                        if (addRelatedMapsLegacy(atlas))
                            hasRelatedMaps = true;
                    }
                }
            }
            return hasRelatedMaps;
        }
        /// <summary>
        /// Adds the related maps of the given atlas by matching the OSM zoom levels.
        /// </summary>
        public virtual bool addRelatedMapsOsm(MapAtlas atlas)
        {
            int a=mMaps.size();
            bool added = false;
            // The name is recorded even when no level matches; the return value reports only
            // actual level links. For example, if this atlas has OSM zooms 12 and 13 and the other
            // only 13, only level 13 is linked.
            addRelatedMapName(atlas.mMapNickName);
            for (int n=0;n<a;n++) {
                MapDescriptor me = getMapDescriptor(n);
                if(me!=null)
                {
                    MapDescriptor related = atlas.getMapDescriptorByOsmZoom(me.getOsmZoomLevel());
                    if(related!=null)
                    {
                        me.addRelatedMap(related);
                        added=true;
                    }
                }else{
                    // A level without a descriptor is logged and skipped; the other levels are
                    // still linked.
                    Log.logErrorNoUi("MapReference without descriptor "+atlas+" / "+n+" / "+me);
                }
            }
            return added;
        }
        /// <summary>        
        /// Adds the related maps of the given atlas by aligning its zoom levels with the last ones of this atlas.
        /// </summary>
        public virtual bool addRelatedMapsLegacy(MapAtlas atlas)
        {
            int mAmount = mMaps.size();
            int aAmount = atlas.mMaps.size();
            // Aligns the other atlas with the last levels of this one. With 5 levels here and 3
            // there, first is 2, so its levels 0, 1 and 2 link to levels 2, 3 and 4 here.
            int first = mAmount - aAmount;

            // An atlas with more levels than this one is not linked, and false is returned.
            if (first >= 0)
            {
                addRelatedMapName(atlas.mMapNickName);
                for (int n = 0; n < aAmount; n++)
                {
                    MapReference me = mMaps.elementAt(n + first);
                    MapReference related = atlas.mMaps.elementAt(n);
                    me.getMap().addRelatedMap(related.getMap());
                }
                return true;
            }
            return false;
        }

        public virtual void addRelatedMapName(string mapName)
        {
            // Created lazily, and duplicates are ignored so repeated linking lists each name once.
            if (mRelatedMapNames == null)
                mRelatedMapNames = new Vector<string>();
            if (!mRelatedMapNames.contains(mapName))
                mRelatedMapNames.add(mapName);
        }

        public static MapDescriptorBase[] filterMaps(MapDescriptorBase[] maps, Coordinate location)
        {
            Vector<object> v = new Vector<object>();
            for (int n = 0; n < maps.Length; n++)
            {
                if (maps[n].containsLocation(location))
                    v.addElement(maps[n]);
            }
            // Keeps the input order of maps whose area contains the location.
            return MapDescriptorBase.convert(v);
        }


        public static MapDescriptorBase[] filterMaps(MapDescriptorBase[] maps, VectorNS<Coordinate> locations)
        {
            Vector<object> v = new Vector<object>();
            int n = locations.size();

            if (n == 0)
            {
                // An empty location list returns null, not an empty array.
                return null;
            }

            Coordinate point = null;
            int increment = 1;
            object[] allElements = locations.getAllElements();

            // Long tracks are sampled. With 250 points the increment is 25, so points 0, 25, ...,
            // 225 are tested; up to 100 points are all tested.
            if (n > 100)
            {
                increment = n / 10;
            }
            for (int i = 0; i < n; i = i + increment)
            {
                point = (Coordinate)(allElements[i]);
                for (int j = 0; j < maps.Length; j++)
                {
                    if (maps[j].containsLocation(point))
                    {
                        // Overwritten by each later matching point, so a map keeps the last
                        // sampled point that hit it.
                        maps[j].mMatchedPosition = point;
                        if (v.contains(maps[j]) == false)
                        {
                            v.addElement(maps[j]);
                        }
                    }
                }
            }


            // more accurate
            point = locations.elementAt(n - 1);
            // The final point is checked separately because sampling can step over it.
            for (int j = 0; j < maps.Length; j++)
            {
                if (maps[j].containsLocation(point))
                {
                    maps[j].mMatchedPosition = point;
                    if (v.contains(maps[j]) == false)
                    {
                        v.addElement(maps[j]);
                    }
                }
            }


            return MapDescriptorBase.convert(v);
        }

        public static MapDescriptorBase[] getMaps(int flags)
        {
            return getMaps(flags, null);
        }

        /// <summary>
        /// Entries are trimmed before an exact comparison; null entries are skipped. Returns -1
        /// when nothing matches.
        /// </summary>
        public static int findMapWithinArray(MapLoader.MapEntry[] maps, string mapName)
        {
            for (int i = 0; i < maps.Length; i++)
            {
                string _mf = maps[i].mFile;
                if (_mf != null)
                {
                    if (_mf.Trim().Equals(mapName))
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each root contributes a "maps/" folder under its app path and under its ape path
        /// whenever these are set.
        /// </summary>
        public static string[] getMapsFolderUrls()
        {
            VectorNS<string> maps_folders = new VectorNS<string>();
            DirectoryItem[] roots = DirectoryManager.getFileSystemRoots(true);
            for (int i = 0; i < roots.Length; i++)
            {
                if (roots[i].mAppPath != null)
                    maps_folders.add(StringHelper.ensureSlashAtTheEnd(roots[i].mAppPath) + "maps/");
                if (roots[i].mApePath != null)
                    maps_folders.add(StringHelper.ensureSlashAtTheEnd(roots[i].mApePath) + "maps/");
            }
            return maps_folders.toArray<string>(new string[maps_folders.size()]);
        }

        /// <summary>
        /// The hash of the entries across all map folders; 1 when reading them fails.
        /// </summary>
        public static int getMapsHash()
        {
            int ret_ghash = 1;
            try
            {
                ret_ghash = new FileList(1, getMapsFolderUrls()).getEntriesHash(true);
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("getMapsHash() " + ex.Message, ex);
            }
            return ret_ghash;
        }

        /// <summary>
        /// Collects local map folders to delete: those whose name is not in the loader's list, and
        /// those that are listed but whose atlas fails to load. Full folder paths are returned.
        /// </summary>
        public static string[] getMapsWhichNeedToBeDeleted()
        {
            String tail = "/atlas.mf";
            String localMapFolder = MapLoader.getLocalMapPath();
            Vector<object> v = new Vector<object>();
            FileList files = new FileList(1, new string[] { localMapFolder });
            int totalFiles = files.getFileCount();
            MapLoader.MapEntry[] maps = MapLoader.getMapNames(3);

            for (int n = 0; n < totalFiles; n++)
            {
                string fileName = files.getFile(n).mRealtivFullFileName;

                int offset = 0;
                // relative file name starts with '/'
                if (fileName.StartsWith("/"))
                    offset = 1;
                // Each relative name is taken to end with "/atlas.mf"; for "/alpha/atlas.mf", the
                // leading slash and the tail are removed to give "alpha".
                fileName = fileName.Substring(offset, fileName.Length - tail.Length - offset);

                int index = findMapWithinArray(maps, fileName);
                string fName = StringHelper.ensureSlashAtTheEnd(localMapFolder) + fileName;
                if (index < 0)
                {
                    // map exists, but not used
                    v.addElement(fName);
                }
                else
                {
                    try
                    {
                        // Built only to test that the atlas loads; the object is discarded.
                        new MapAtlas(files.getFile(n).mFullFileName);
                    }
                    catch (Exception e)
                    {
                        v.addElement(fName);
                        e.printStackTrace();
                    }
                }
            }
            int size = v.size();
            string[] ret = new string[size];
            for (int i = 0; i < size; i++)
            {
                ret[i] = (String)v.elementAt(i);
            }
            return ret;
        }

        /// <summary>
        /// Asynchronously reloads the map descriptors.
        /// </summary>
        public static void enforceReloadMapsAsync()
        {
            Executor.exec(new MapAtlasRunnable(), ExecutorId.TASK_ID);
        }

        /// <summary>
        /// Runs a full forced reload of maps and atlases on the executor thread; a failure is only
        /// logged.
        /// </summary>
        private class MapAtlasRunnable : java.lang.Runnable
        {
            public virtual void run()
            {
                try
                {
                    StringBuffer ret_info = new StringBuffer();
                    MapAtlas.getMaps(MapAtlas.INCLUDE_ATLANTEN | MapAtlas.INCLUDE_MAPS | MapAtlas.FORCE_RELOAD, ret_info);
                }
                catch (Exception ex)
                {
                    Log.logErrorNoUi("enforceReloadMapsAsync failed! '" + ex.Message + "'", ex);
                }
            }
        }

        public static MapDescriptorBase[] getMaps(int flags, StringBuffer error_string)
        {
            MapDescriptorBase[] result = getMapsInternal(flags, error_string);
            // With at least 3 results, two entries swap places. One is the entry right after the
            // first hard-coded nickname (index 2 if absent); the other carries the second
            // hard-coded nickname (last index if absent). With 5 entries, first name at 0 and
            // second at 3, entries 1 and 3 swap.
            if (result.Length >= 3)
            {
                int oePos = 2;
                int kompassPos = result.Length - 1;
                for (int i = 0; i < result.Length - 1; i++)
                {
                    if (result[i].mMapNickName.Equals("Österreich"))
                        oePos = i + 1;
                    if (result[i].mMapNickName.Equals("Kompass Wanderkarte"))
                        kompassPos = i;
                }
                MapDescriptorBase tmp = result[oePos];
                result[oePos] = result[kompassPos];
                result[kompassPos] = tmp;
            }
            // Version grouping runs after the swap, so it may reorder the atlases again.
            return handleAtlasVersions(result);
        }

        /// <summary>
        /// Atlases with equal print names are merged into one group. Each group adds its selected
        /// current version, then its other offline versions, and the non-atlas maps follow at the
        /// end.
        /// </summary>
        public static MapDescriptorBase[] handleAtlasVersions(MapDescriptorBase[] maps)
        {
            VectorNS<MapAtlas> atlasVersions = new VectorNS<MapAtlas>();
            VectorNS<MapDescriptorBase> otherMaps = new VectorNS<MapDescriptorBase>();
            foreach (MapDescriptorBase map in maps)
            {
                if (map is MapAtlas)
                    atlasVersions.add((MapAtlas)map);
                else
                    otherMaps.add(map);
            }

            IVectorNsRead<MapAtlas> atlasVersionsAsRead = CollectionHelper.groupByAndMerge(atlasVersions, new MyValueExtractor(), new MyAction());

            //*******************************
            // get right version for each atlas, followed by its other offline versions
            //*******************************
            VectorNS<MapDescriptorBase> result = new VectorNS<MapDescriptorBase>();
            foreach (MapAtlas atlasVersion in atlasVersionsAsRead)
            {
                // The representative adds itself so its list holds the whole group, including
                // itself.
                atlasVersion.addAtlasVersion(atlasVersion);
                MapAtlas currentVersionAtlas = atlasVersion.getCurrentVersionAtlas();
                VectorNS<MapAtlas> allOfflineMaps = atlasVersion.getOnOrOfflineVersions(false, currentVersionAtlas);
                result.add(currentVersionAtlas);
                result.addAllUnchecked(allOfflineMaps);
            }
            result.addAll(otherMaps);

            //**********************************************
            // clear atlas versions for offline maps
            //**********************************************
            foreach (MapDescriptorBase desc in result)
            {
                if (desc is MapAtlas)
                {
                    MapAtlas singleAtlas = (MapAtlas)desc;
                    if (singleAtlas.isOnlineMap() == false)
                        singleAtlas.mAtlasVersions = new shared.valderen.util.VectorNS<MapAtlas>();
                }
            }

            return result.toArray(new MapDescriptorBase[result.size()]);

        }

        class MyValueExtractor : ValueExtractor<MapAtlas, string>
        {
            /// <summary>
            /// The print name without the extra flag is the grouping key, the same key used for
            /// stored settings.
            /// </summary>
            public virtual String extractValue(MapAtlas input)
            {
                return input.getPrintName(false);
            }
        }

        class MyAction : IAction2<MapAtlas, MapAtlas>
        {
            /// <summary>
            /// Merging two atlases of one group adds the second to the first's version list.
            /// </summary>
            public virtual void apply(MapAtlas p1, MapAtlas p2)
            {
                p1.addAtlasVersion(p2);
            }
        }

        public static MapDescriptorBase[] getMapsInternal(int flags, StringBuffer error_string)
        {
            bool force_reload = (flags & FORCE_RELOAD) > 0;
            bool include_maps = (flags & INCLUDE_MAPS) > 0;
            bool include_atlanten = (flags & INCLUDE_ATLANTEN) > 0;
            bool drop_used_maps = (flags & INCLUDE_USED_MAPS) > 0;
            bool include_online = (flags & INCLUDE_ONLINE) > 0;
            bool include_3d = (flags & INCLUDE_3D) > 0;
            bool only_3d = (flags & ONLY_3D) > 0;

            // Only an online forced reload refreshes the online properties and deletes unused or
            // unreadable local map folders. Deletion errors are ignored so the reload continues.
            if (include_online && force_reload)
            {
                NetContentLoader.getInstance().updatePropertiesOnline();

                // delete maps which are no longer used
                String[] files_2_delete = getMapsWhichNeedToBeDeleted();
                try
                {
                    FileIo.delete(files_2_delete, AlertBox.createProgressListener());
                }
                catch (Exception)
                {
                }
            }

            MapDescriptorBase[] maps = null, atlanten = null;
            VectorNS<MapAtlas> aliasAtlanten = null;

            // The list exists only for a forced atlas reload; MapDescriptor.reload fills it with
            // atlases found while scanning the maps folder.
            if (include_atlanten && force_reload)
            {
                aliasAtlanten = new VectorNS<MapAtlas>();
            }
            if (force_reload)
            {
                // Scanned maps plus network map descriptors are stored as record type 1, so later
                // calls without FORCE_RELOAD read them back through MapDescriptor.load.
                maps = MapDescriptor.reload(Application.getInstance().getDirectory("maps"), error_string, aliasAtlanten);
                maps = MapDescriptorBase.concat(maps, NetMapDescriptors.getInstance().getMapDescriptors());
                MapDescriptorBase.saveRS(1, maps);
            }
            else
            {
                maps = MapDescriptor.load();
            }

            if (include_atlanten)
            {
                if (force_reload)
                {

                    // Scanned atlases plus network atlases are stored as type 2. They are then
                    // read back by load(), so both paths use the stored records.
                    atlanten = MapDescriptorBase.concat(aliasAtlanten.toArray<MapDescriptorBase>(new MapDescriptorBase[aliasAtlanten.size()]), NetMapDescriptors.getInstance().getMapAtlas());
                    MapDescriptorBase.saveRS(2, atlanten);
                }
                atlanten = load();
                // References are bound before aliases are generated, so cloned alias levels copy
                // already resolved maps.
                resolveMapnames(maps, atlanten);
                atlanten = addAliases(atlanten);
            }

            MapDescriptorBase[] ret = null;
            // In the combined array all atlases come before all plain maps.
            if (include_maps && include_atlanten)
            {
                ret = new MapDescriptorBase[maps.Length + atlanten.Length];
                SystemJava.arraycopy(atlanten, 0, ret, 0, atlanten.Length);
                SystemJava.arraycopy(maps, 0, ret, atlanten.Length, maps.Length);
            }
            else if (include_maps)
                ret = maps;
            else if (include_atlanten)
                ret = atlanten;
            else
                throw new Exception("Neither Maps nor Atlanten are requested, ??");

            if ((flags & SORT_ASCENDING) > 0)
                throw new Exception("Sorting is not implemented!");

            // ONLY_3D keeps 3D maps only. Without it, 3D maps are dropped unless INCLUDE_3D is
            // set. On iPhone, vector maps are then removed.
            if (only_3d && ret != null)
            {
                ret = filterMaps(ret, new MyIMapFilter());
            }
            else if (!include_3d && ret != null)
            {
                ret = filterMaps(ret, new MyIMapFilter2());
            }
            if (Platform.Instance.isIphone() && ret != null)
            {
                ret = filterMaps(ret, new MyIMapFilter3());
            }
            if (!drop_used_maps && ret != null)
            {
                ret = filterMaps(ret, new MyIMapFilter4());
            }
            return ret;
        }

        class MyIMapFilter : IMapFilter
        {
            public virtual bool isMapIncluded(MapDescriptorBase map)
            {
                return map.is3dMap();
            }
        }
        class MyIMapFilter2 : IMapFilter
        {
            public virtual bool isMapIncluded(MapDescriptorBase map)
            {
                return !map.is3dMap();
            }
        }
        class MyIMapFilter3 : IMapFilter
        {
            public virtual bool isMapIncluded(MapDescriptorBase map)
            {
                return !map.isVtMap();
            }
        }

        /// <summary>
        /// Keeps maps whose usage count is still 0, i.e. not bound to any atlas level by
        /// resolveMapnames.
        /// </summary>
        class MyIMapFilter4 : IMapFilter
        {
            public virtual bool isMapIncluded(MapDescriptorBase map)
            {
                return map.mUsageCount == 0;
            }
        }

        /// <summary>
        /// Returns a new array, so changing it does not alter mMaps.
        /// </summary>
        public virtual MapReference[] getMapReferences()
        {
            MapReference[] retVal = new MapReference[mMaps.size()];
            for (int mapCount = 0; mapCount < mMaps.size(); mapCount++)
            {
                MapReference mr = mMaps.elementAt(mapCount);
                retVal[mapCount] = mr;
            }
            return retVal;
        }

        public virtual void addMapReference(MapReference reference)
        {
            mMaps.add(reference);
        }

        /// <summary>
        /// Divider of each level relative to level 0, from map heights, rounded down. Heights 4000,
        /// 2000 and 1000 give 1, 2 and 4; a missing descriptor leaves 0. Null is returned for an
        /// atlas without levels.
        /// </summary>
        public virtual int[] getMapDivider()
        {
            int[] mapDivider = null;
            if (mMaps.size() > 0)
            {
                mapDivider = new int[mMaps.size()];
                object o = mMaps.elementAt(0);
                MapDescriptor mapDescriptor1 = null;
                if (o is MapDescriptor)
                    mapDescriptor1 = (MapDescriptor)o;
                else if (o is MapReference)
                    mapDescriptor1 = ((MapReference)o).getMap();
                for (int mapCount = 0; mapCount < mMaps.size(); mapCount++)
                {
                    MapDescriptor mapDescriptor2 = null;
                    o = mMaps.elementAt(mapCount);
                    if (o is MapDescriptor)
                        mapDescriptor2 = (MapDescriptor)o;
                    else if (o is MapReference)
                        mapDescriptor2 = ((MapReference)o).getMap();
                    if (mapDescriptor1 != null && mapDescriptor2 != null)
                        mapDivider[mapCount] = (int)MathJava.floor((double)mapDescriptor1.mMapHeight / mapDescriptor2.mMapHeight);
                }
            }
            return mapDivider;
        }

        /// <summary>
        /// LAST_ZOOM_LEVEL becomes the last index. An index at or past the end is ignored and the
        /// current level stays selected.
        /// </summary>
        public virtual void setCurrentMapIdx(int idx)
        {
            if (idx == LAST_ZOOM_LEVEL)
            {
                idx = mMaps.size() - 1;
            }
            if (idx >= mMaps.size())
            {
                return;
            }
            mCurrentMapIdx = idx;
        }

        public virtual int size()
        {
            return mMaps.size();
        }

        public virtual int getCurrentMapIdx()
        {
            return mCurrentMapIdx;
        }

        /// <summary>
        /// Returns the mapType text of the selected reference, which load fills from the mapType
        /// keys.
        /// </summary>
        public virtual string getCurrentMapName()
        {
            return mMaps.elementAt(mCurrentMapIdx).mMapType;
        }

        /// <summary>
        /// Returns false without moving when already at the end in the requested direction.
        /// Otherwise the index moves and is clamped: with 4 levels, index 2 and offset +3 end at 3.
        /// </summary>
        public virtual bool incCurrentMapIndex(int offset)
        {
            if (offset > 0 && mCurrentMapIdx >= mMaps.size() - 1)
                return false;
            if (offset < 0 && mCurrentMapIdx == 0)
                return false;
            mCurrentMapIdx = mCurrentMapIdx + offset;
            if (mCurrentMapIdx >= mMaps.size())
                mCurrentMapIdx = mMaps.size() - 1;
            if (mCurrentMapIdx < 0)
                mCurrentMapIdx = 0;
            return true;
        }

        /// <summary>
        /// Chooses the level whose pixel-to-meter factor is closest to the needed one; ties keep
        /// the first. Factors 2, 5 and 9 with need 6 give differences 4, 1 and 3, so index 1.
        /// Returns -1 when there are no levels.
        /// </summary>
        public virtual int getBestMatchingMapDescriptorIndex(double neededpixel2meterFactor)
        {
            double minDifference = 0;
            double difference = 9999999999L;
            int minDifferenceIndex = -1;
            int numberOfMapDescriptors = mMaps.size();
            for (int mapCount = 0; mapCount < numberOfMapDescriptors; mapCount++)
            {
                MapDescriptor mapDescriptor = getMapDescriptor(mapCount);
                minDifference = mapDescriptor.getPixel2MeterFactor() - neededpixel2meterFactor;
                minDifference = MathUtil.absDouble(minDifference);
                if (difference > minDifference)
                {
                    difference = minDifference;
                    minDifferenceIndex = mapCount;
                }
            }
            return minDifferenceIndex;
        }

        /// <summary>
        /// Returns the first level with exactly this OSM zoom, or null.
        /// </summary>
        public virtual MapDescriptor getMapDescriptorByOsmZoom(int osmZoomZ)
        {
            if (mMaps != null)
            {
                foreach (MapReference mr_n in mMaps)
                {
                    MapDescriptor m_n = mr_n.getMap();
                    if (m_n.getOsmZoomLevel() == osmZoomZ)
                    {
                        return m_n;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Decided by the first level alone: OSM-based when its OSM zoom is 0 or higher.
        /// </summary>
        public virtual bool isOsmMap()
        {
            if (mMaps.size() == 0)
                return false;
            if (getMapDescriptor(0).getOsmZoomLevel() < 0)
                return false;
            return true;
        }

        public virtual MapDescriptor getMapDescriptor(int idx)
        {
            // Indexes at or past the end throw a RuntimeException carrying the count, the index,
            // the current index and the nickname.
            if (mMaps == null || mMaps.size() <= idx)
                throw new java.lang.RuntimeException("No MapDescriptor MapCount: " + (mMaps == null ? "(null)" : "" + mMaps.size()) + " idx: " + idx + " mCurrentMapIdx: " + mCurrentMapIdx + " mMapNickName: " + mMapNickName);
            return mMaps.elementAt(idx).getMap();
        }

        /// <summary>
        /// Walks from the last level to the first. Each level with related maps overwrites ret, so
        /// the result comes from the lowest such index: n if a related map covers the location's
        /// tile there, otherwise -1.
        /// </summary>
        public virtual int getFristRelatedDescriptorIdx(Coordinate location)
        {
            int ret = -1;
            for (int n = mMaps.size() - 1; n >= 0; n--)
            {
                MapDescriptor mdown = mMaps.elementAt(n).getMap();
                MapDescriptor.Details detailsdown = mdown.getDetail();
                if (mdown.hasRelatedMaps())
                {
                    int[] xyPoint = mdown.toXyPoint(location);
                    ret = mdown.getRelatedMap(detailsdown.toCol(xyPoint[0]), detailsdown.toRow(xyPoint[1])) == null ? -1 : n;
                }
            }
            return ret;
        }

        public override MapDescriptor getMapDescriptor()
        {
            return getMapDescriptor(mCurrentMapIdx);
        }

        public virtual int getMapDescriptorCount()
        {
            return mMaps.size();
        }

        public override int hashCode()
        {
            // Hashing and equality use the nickname only, so two atlas objects with equal
            // nicknames are interchangeable in hash tables.
            return ObjectEx.hashCode(mMapNickName);
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public override bool Equals(object desc)
        {
            return ((desc is MapAtlas) && ((MapAtlas)desc).mMapNickName.Equals(mMapNickName) && hashCode() == desc.GetHashCode());
        }

        public override int canOpen(StringBuffer ret_info)
        {
            // Delegates to the selected zoom level.
            return getMapDescriptor().canOpen(ret_info);
        }

        /// <summary>
        /// Keeps the selected level if it contains the location; otherwise selects the first level
        /// that does. The index is unchanged when none does or when the location is null.
        /// </summary>
        public virtual void setMapIndex(Coordinate location)
        {
            if (location != null)
            {
                if (mCurrentMapIdx >= 0 && mMaps.elementAt(mCurrentMapIdx).getMap().containsLocation(location))
                {
                    return;
                }

                for (int j = mMaps.size(), i = 0; i < j; i++)
                {
                    if (mMaps.elementAt(i).getMap().containsLocation(location))
                    {
                        mCurrentMapIdx = i;
                        break;
                    }
                }
            }
        }

        public override bool containsLocation(Coordinate location)
        {
            return !(containsLocationIdx(location) == -1);
        }

        /// <summary>
        /// 3D atlases use the 3D containment test. Returns the first matching level, or -1 for a
        /// null location or no match.
        /// </summary>
        public virtual int containsLocationIdx(Coordinate location)
        {
            if (location != null)
            {
                for (int j = mMaps.size(), i = 0; i < j; i++)
                {
                    MapReference mr = mMaps.elementAt(i);

                    if (is3dMap())
                    {
                        if (mr.getMap().contains3DLocation(location))
                        {
                            return i;
                        }
                    }
                    else
                    {
                        if (mr.getMap().containsLocation(location))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Prefers the bounding box size, then the first level's km text. Returns null when neither
        /// exists or when an error is logged.
        /// </summary>
        public override string getSizeKm()
        {
            try
            {
                if (mBoundingBox != null)
                {
                    return mBoundingBox.getSizeKm();
                }
                if (mMaps.size() > 0)
                {
                    MapReference mr = mMaps.elementAt(0);
                    if (mr.getMap() != null)
                    {
                        return mr.getMap().getKmStr();
                    }
                }
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("getSizeKm", e);
            }
            return null;
        }

        /// <summary>
        /// Returns the first non-null position result across the levels in order.
        /// </summary>
        public override int[] containsPosition(Coordinate pos)
        {
            if (pos != null)
            {
                for (int i = 0; i < mMaps.size(); i++)
                {
                    int[] ret = mMaps.elementAt(i).getMap().containsPosition(pos);
                    if (ret != null)
                        return ret;
                }
            }
            return null;
        }

        #region online only

        /// <summary>
        /// Online maps are defined via onlinelist, but the enlisted legacy maps do
        /// not overlap with the v2-file-type. to delimit between both all v2-map-
        /// ids start with '@' -> if(a_map_id.startsWith(ONLINE_ID)).
        /// @Pattern - also used in the onlinelist!
        /// </summary>
        public override string getMapId()
        {
            // A base id "abc" becomes "@abc".
            return "@" + base.getMapId();
        }

        #endregion

        public static MapAtlas findAtlasByName(string name, bool enforce_reload)
        {
            // With enforce_reload, plain maps are also requested and a forced reload runs first.
            // The name is compared exactly with getName.
            int flags = INCLUDE_ATLANTEN;
            if (enforce_reload)
            {
                flags = INCLUDE_ATLANTEN | INCLUDE_MAPS | FORCE_RELOAD;
            }
            MapDescriptorBase[] maps = getMaps(flags);
            if (maps != null)
            {
                for (int n = 0; n < maps.Length; n++)
                {
                    if (maps[n] is MapAtlas)
                    {
                        MapAtlas atlas = (MapAtlas)maps[n];
                        if (atlas.getName().Equals(name))
                        {
                            return atlas;
                        }
                    }
                }
            }
            return null;
        }

        public virtual VectorNS<MapAtlas> getAtlasVersions()
        {
            return this.mAtlasVersions;
        }

        /// <summary>
        /// Duplicates are detected by reference, so two distinct atlas objects for the same version
        /// can both be added.
        /// </summary>
        public virtual void addAtlasVersion(MapAtlas version)
        {
            if (mAtlasVersions == null)
            {
                mAtlasVersions = new VectorNS<MapAtlas>();
                mAtlasVersions.add(version);
            }
            else if (!mAtlasVersions.containsReference(version))
            {
                mAtlasVersions.add(version);
            }
        }

        /// <summary>
        /// skipThis is compared by reference. With no version group an empty list is returned.
        /// </summary>
        public virtual VectorNS<MapAtlas> getOnOrOfflineVersions(bool online, MapAtlas skipThis)
        {
            VectorNS<MapAtlas> result = new VectorNS<MapAtlas>();
            if (mAtlasVersions == null)
                return result;
            foreach (MapAtlas ma in mAtlasVersions)
            {
                if (ma.isOnlineMap() == online && ma != skipThis)
                    result.add(ma);
            }
            return result;
        }

        /// <summary>
        /// Selects the group member whose map version equals the used version, treating values
        /// below 1 as 1. An offline match is returned at once; otherwise the last matching online
        /// atlas is returned, after it receives the shared group list. Returns this when nothing
        /// matches.
        /// </summary>
        public virtual MapAtlas getCurrentVersionAtlas()
        {
            if (mAtlasVersions == null)
                return this;

            int vUse = this.getCurUseVersion();
            int updateCount = 0;
            try
            {
                updateCount = Application.getInstance().getUpdateCount();
            }
            catch (Exception)
            {
            }

            // If no used version is stored and the update count is 1, the latest version is
            // selected and saved. If reading the count fails it stays 0, so this step is skipped.
            if (vUse == 0 && updateCount == 1)
            { // activate online version after update!
                vUse = getLatestVersion();
                setCurUseVersion(vUse);
            }

            MapAtlas firstOnlineAtlas = null;

            foreach (MapAtlas ma in mAtlasVersions)
            {
                if (areVersionsEquals(ma.mMapVersion, vUse))
                {
                    if (!ma.isOnlineMap())
                        return ma;
                    ma.mAtlasVersions = mAtlasVersions;
                    firstOnlineAtlas = ma;
                }
            }
            if (firstOnlineAtlas != null)
                return firstOnlineAtlas;

            // no atlas with the used version found
            return this;
        }

        /// <summary>
        /// Highest map version in the group, or 0 when there is no group.
        /// </summary>
        public virtual int getLatestVersion()
        {
            int v = 0;
            if (mAtlasVersions != null)
            {
                foreach (MapAtlas ma in mAtlasVersions)
                {
                    if (ma.mMapVersion > v)
                        v = ma.mMapVersion;
                }
            }
            return v;
        }

        public override bool hasNewerVersion()
        {
            if (mAtlasVersions != null)
            {
                foreach (MapAtlas ma in mAtlasVersions)
                {
                    if (ma.mMapVersion > this.mMapVersion)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Values below 1 count as 1, so 0 and 1 are equal, and so are -3 and 1.
        /// </summary>
        public static bool areVersionsEquals(int version1E, int version2E)
        {
            int version1 = version1E < 1 ? 1 : version1E;
            int version2 = version2E < 1 ? 1 : version2E;
            return version1 == version2;
        }

        /// <summary>
        /// Holds getDiff between the given descriptor and each level, in level order. Returns null
        /// for an atlas without levels.
        /// </summary>
        public virtual float[] getRelativeMapScales(MapDescriptor mapDescriptor)
        {
            Vector<MapReference> refs = this.mMaps;
            int n = refs.size();
            if (n > 0)
            {
                float[] scales = new float[n];
                for (int i = 0; i < n; i++)
                {
                    scales[i] = (float)mapDescriptor.getDiff(refs.elementAt(i).getMap());
                }
                return scales;
            }
            return null;
        }

        public static MapDescriptorBase findWithEquals(MapDescriptorBase[] maps, MapDescriptorBase map)
        {
            foreach (MapDescriptorBase mdb_n in maps)
            {
                // Uses Equals, so for atlases any entry with the same nickname matches.
                if (mdb_n != null && mdb_n.Equals(map))
                {
                    return mdb_n;
                }
            }
            return null;
        }

        public override int[] toXyPoint(Coordinate point)
        {
            // Projection calls use the selected level, so they change when mCurrentMapIdx changes.
            return getMapDescriptor().toXyPoint(point);
        }

        public override Coordinate toCoordinate(int x, int y)
        {
            return getMapDescriptor().toCoordinate(x, y);
        }

        public override object getProjectionState()
        {
            return getMapDescriptor().getProjectionState();
        }
    }
}
