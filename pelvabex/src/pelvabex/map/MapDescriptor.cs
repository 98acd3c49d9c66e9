/*
 * Describes one tiled raster map and turns between its pixel positions and geographic coordinates.
 * A light header with map size and reference sections is read first, and the heavier per-map
 * Details are loaded on demand through getDetail whenever a member needs them. The reload methods
 * walk directory trees for map and atlas manifests and create header-only descriptors. The
 * encryption mode read into Details drives canOpen, newDecryptStreamContext and getDecryptStream.
 * Containment checks combine reference-section corners, the pixel bounds and the optional tile
 * bounding boxes.
 */
namespace pelvabex.map
{
    using System;
    using javax.microedition.io;
    using javax.microedition.io.file;
    using pelvabex.apps.common;
    using pelvabex.io;
    using pelvabex.lang;
    using pelvabex.license;
    using pelvabex.location;
    using pelvabex.util;
    using valderen.platform;

    /// <summary>
    /// The map descriptor class.
    /// </summary>
    public class MapDescriptor : MapDescriptorBase, IMapDescriptor
    {
        public const int RESTRICTION_MAX_MAP_WIDTH = 0;
        public const int RESTRICTION_MAX_MAP_HEIGHT = 0;


        /// <summary>
        /// Values stored in Details.mEncryptionMode; canOpen and the two decrypt-stream factories
        /// switch on them, and ENCRYPTION_MODE_USER_SPEC falls into neither switch's cases, so both
        /// factories return null for it.
        /// </summary>
        public const int ENCRYPTION_MODE_NO = 0;
        public const int ENCRYPTION_MODE_HANDY_SPEC = 1;
        public const int ENCRYPTION_MODE_USER_SPEC = 2;
        public const int ENCRYPTION_MODE_LICENSE = 3;
        public const int ENCRYPTION_MODE_PROF = 4;
        public const int ENCRYPTION_MODE_NO_NO_PATCH = 5;

        public const int MAP_MODE_LEGACY = 0;
        public const int MAP_MODE_UTM = 1;

        /// <summary>
        /// Property keys read by load(bool, MyHashtable, string) and written back by ToString(bool)
        /// as "key=value" lines.
        /// </summary>
        public const string X_CAL = "XCal";
        public const string Y_CAL = "YCal";
        public const string MAP_NAME = "MapName";
        public const string MAP_PREFIX = "MapPrefix";
        public const string MAP_PATH = "MapPath";
        public const string MAP_WIDTH = "MapWidth";
        public const string MAP_HEIGHT = "MapHeight";
        public const string REF_POINT_TOP_LEFT_LAT = "RefPointTopLeftLat";
        public const string REF_POINT_TOP_LEFT_LON = "RefPointTopLeftLon";
        public const string REF_POINT_TOP_RIGHT_LAT = "RefPointTopRightLat";
        public const string REF_POINT_TOP_RIGHT_LON = "RefPointTopRightLon";
        public const string REF_POINT_BOTTOM_RIGHT_LAT = "RefPointBottomRightLat";
        public const string REF_POINT_BOTTON_RIGHT_LON = "RefPointBottomRightLon";
        public const string TILED_COL = "TiledColumns";
        public const string TILED_ROW = "TiledRows";
        public const string TILED_WIDTH = "TiledWidth";
        public const string TILED_HEIGHT = "TiledHeight";
        public const string TILED_DELIMITER = "TiledDelimiter";
        public const string CONTENT_KEY_ID = "ContentKeyId";
        public const string CONTENT_ID = "ContentId";
        public const string LICENSE_ID = "LicenseId";
        public const string REMOTEKEY_NR = "Remotekeynr";
        public const string MAP_VERSION = "MapVersion";
        public const string TILED_COL_START = "TiledColumnsStart";
        public const string TILED_ROW_START = "TiledRowsStart";
        public const string TILED_COL_END = "TiledColumnsEnd";
        public const string TILED_ROW_END = "TiledRowsEnd";
        public const string TILED_BBOXES_COUNT = "TiledBBoxesCount";
        public const string MAP_VIRTUAL = "Virtual";
        public const string PROJECTION = "Projection";
        public const string TILE_INFO = "TileInfo";
        public const string ENCRYPTION_MODE_ID = "EncryptionMode";
        /// <summary>
        /// Atlas-name prefixes; is3dAllowed grants 3D for any atlas whose name starts with one of
        /// these, without asking the atlas.
        /// </summary>
        public const string KompasPraefix = "Kompass";
        public const string AustriaPraefix = "Österreich";
        public const string GermanyPraefix = "Deutschland";
        public const string OpenStreetMapPraefix = "OpenStreetMap";
        public const string OpenCycleMapPraefix = "OpenCycleMap";

      /// <summary>
      /// The base value is 13 when the path contains "/net/" and 1 otherwise. The map path is set
      /// after load so that it points to the manifest's directory with a trailing slash, whatever
      /// load put there.
      /// </summary>
      public MapDescriptor(string file_name, bool load_full) :
         base(StringEx.indexOf(file_name, "/net/") == -1 ? 1 : 13)
      {
         initMembers();
         this.load(load_full, file_name);
         this.setMapPath(FileIo.getDirectoryFromPath(file_name) + "/");
      }

      /// <summary>
      /// Loads the full Details at construction instead of on the first getDetail call.
      /// </summary>
      public MapDescriptor(string file_name) : this(file_name, true) {
      }

      /// <summary>
      /// Builds a header-only descriptor from record-store bytes with an empty debug name; the
      /// record id is stored after loading, so load cannot see it.
      /// </summary>
      public MapDescriptor(byte[] data, int rs_id)
         : base(1) {
         initMembers();
         this.load(false, data, "");
         mRsId = rs_id;
      }

      /// <summary>
      /// Leaves everything unloaded except the zoom index; callers must load or transfer values
      /// before using Details.
      /// </summary>
      public MapDescriptor()
         : base(1) {
         initMembers();
      }

      /// <summary>
      /// Manifest format version 7 and above selects patch mode 1, older ones 0; the value is
      /// handed to PatchInputStream for unencrypted maps.
      /// </summary>
      public virtual int getPatchMode() {
         if (mVersion >= 7) {
            return 1;
         }
         else {
            return 0;
         }
      }

      /// <summary>
      /// With includePkFile the Details path is appended, which may trigger a full load via
      /// getDetail. NetContentLoader can strip a properties or package file name; a null result
      /// means the path is kept as built.
      /// </summary>
      public override string getMapPath(bool includePkFile) {
         string ret = null;
         MapDescriptor.Details details = getDetail();

         if (includePkFile) {
            ret = mMapPath + details.mMapPath;
         }
         else {
            ret = mMapPath;
         }

         // We don't want the file string into the path, the path ends usually with slash
         string tmp = NetContentLoader.requestRemovePropertiesPkFileFromPath(ret);
         if (tmp != null) {
            ret = tmp;
         }

         return ret;
      }
      /// <summary>
      /// A zoom index of -1 marks the map as not yet assigned to a zoom level.
      /// </summary>
      private void initMembers() {
         mMapZoomIndex = -1;
      }

      /// <summary>
      /// Reference-type fields are assigned, not cloned, so the atlas, related-map vector and
      /// reference-section array end up shared between both descriptors.
      /// </summary>
      public virtual void transferValuesMapDescriptor(MapDescriptor other) {
         base.transferValues(other);

         mAtlas = other.mAtlas;

         mMapZoomIndex = other.mMapZoomIndex;
         mRelatedMaps = other.mRelatedMaps;

         mMapWidth = other.mMapWidth;
         mMapHeight = other.mMapHeight;

         mReferenceSections = other.mReferenceSections;
         mPath = other.mPath;
      }

      /// <summary>
      /// The root path plus the Details path gets a trailing slash before the tile name is built,
      /// so names resolve inside the map's own folder.
      /// </summary>
      public virtual string getImageName(int col, int row) {
         MapDescriptor.Details detail = getDetail();
         return detail.getImageName(
            StringHelper.ensureSlashAtTheEnd(mMapPath + detail.mMapPath),
            col, row);
      }

      /// <summary>
      /// Sets the atlas.
      /// </summary>
      /// <param name="atlas">the atlas this maps belongs to</param>
      public virtual void setAtlas(MapAtlas atlas) {
         mAtlas = atlas;
      }

      public virtual MapAtlas getAtlas() {
         return mAtlas;
      }

      /// <summary>
      /// Package mode means the Details path ends in ".pk", compared ordinally and so
      /// case-sensitively; this loads Details when needed.
      /// </summary>
      public virtual bool isPackageMode() {
         return getDetail().mMapPath.EndsWith(".pk", StringComparison.Ordinal);
      }

      /// <summary>
      /// Package mode wins over the online flag: a package map returns 2 even when allowOnline is
      /// true.
      /// </summary>
      public virtual int getFileMode(bool allowOnline) {
         if (isPackageMode()) {
            return 2;
         }
         else if (allowOnline) {
            return shared.valderen.io.FileDB.MODE_NETWORK;
         } else {
            return 0;
         }
      }

      /// <summary>
      /// Filled by load; every section pairs pixel positions with world coordinates and feeds
      /// projection creation and the location containment tests.
      /// </summary>
      public pelvabex.location.ReferenceSection[] mReferenceSections;
      /// <summary>
      /// Cache for getPath; once set it is not recomputed if mMapPath changes later.
      /// </summary>
      public string mPath;
      /// <summary>
      /// Pixel size of the whole map; it bounds containsXY and containsPosition and is the divisor
      /// for the pixel-to-meter factor.
      /// </summary>
      public int mMapWidth;
      public int mMapHeight;

      public int mMapZoomIndex;

      public MapAtlas mAtlas;
      /// <summary>
      /// Other descriptors whose tile boxes may cover tiles of this map; getRelatedMap searches
      /// them in insertion order.
      /// </summary>
      public shared.valderen.util.VectorNS<pelvabex.map.MapDescriptor> mRelatedMaps;

      /// <summary>
      /// Null until a full load; reach it through getDetail so it is loaded on demand.
      /// </summary>
      public MapDescriptor.Details Detail;
      /// <summary>
      /// Details of a Map which will be loaded on demand
      /// </summary>
      public class Details : java.lang.ObjectJava
      {
         /// <summary>
         /// All Details fields are filled only by a full load; the path is relative to the
         /// descriptor's mMapPath.
         /// </summary>
         public string mMapName;
         public string mMapPrefix;
         public string mMapPath;
         public int mTiledColumns;
         public int mTiledRows;
         /// <summary>
         /// Tile size in pixels; toCol, toRow and getImageNameFromXY divide by these, so a zero
         /// value makes them throw.
         /// </summary>
         public int mTiledWidth;
         public int mTiledHeight;
         public int mTiledDelimiter;
         /// <summary>
         /// Compared with the device content key's id in canOpen; before format 5 a non-zero value
         /// also marks the map as encrypted.
         /// </summary>
         public int mContentKeyId;
         public int mEncryptionMode;
         public ContentId mContentId;
         /// <summary>
         /// Parsed from a hex string in the manifest; stays null when the entry is absent or blank.
         /// </summary>
         public byte[] mLicenseId;
         public int mRemotekeynr;
         public float mXCal;
         public float mYCal;
         public int mMapVersion;
         public MapProjectionBase mMapProjection;
         public MapTileInfoBase mMapTileInfo;
         //Remostekeynr 0 : Callisto, 2: remotekey32 (neu) 3: remotekey13(inv)
         public int[] mTiledColumnsStart;
         public int[] mTiledRowsStart;
         public int[] mTiledColumnsEnd;
         public int[] mTiledRowsEnd;
         public bool mVirtual;
         /// <summary>
         /// Meters per pixel, computed at the end of a full load.
         /// </summary>
         public double mPixelMeterFactor;

         /// <summary>
         /// A fresh Details starts with an empty content id and unit calibration factors; the int
         /// fields keep their default 0, which equals ENCRYPTION_MODE_NO.
         /// </summary>
         private void initMembers() {
            mContentId = new ContentId((byte[])null);
            mXCal = 1;
            mYCal = 1;
            mMapVersion = 0;
            mMapProjection = null;
            mMapTileInfo = null;
         }

         /// <summary>
         /// Integer division truncates toward zero: with tiles 256 wide, x=600 gives column 2 and
         /// x=-10 gives column 0.
         /// </summary>
         public virtual int toCol(int x) {
            return x / mTiledWidth;
         }

         public virtual int toRow(int y) {
            return y / mTiledHeight;
         }

         /// <summary>
         /// Converts pixels to tile indices with the same truncating division as toCol and toRow
         /// before building the name.
         /// </summary>
         public virtual string getImageNameFromXY(string path, int x, int y, bool addExt) {
             return getImageName(path, x / mTiledWidth, y / mTiledHeight, addExt);
         }

         /// <summary>
         /// The overloads without a path pass null, and those without addExt ask for the extension.
         /// </summary>
         public virtual string getImageName(int col, int row) {
            return getImageName(null, col, row, true);
         }

         public virtual string getImageName(int col, int row, bool addExt) {
            return getImageName(null, col, row, addExt);
         }

         public virtual string getImageName(string path, int col, int row) {
            return getImageName(path, col, row, true);
         }

         /// <summary>
         /// A null path is handed unchanged to the tile info; only a non-null path has a trailing
         /// properties or package file name stripped.
         /// </summary>
         public virtual string getImageName(string path, int col, int row, bool addExt) {
            if (null != path) {
               // We don't want the file string into the path, the path ends usually with slash
               string tmp = NetContentLoader.requestRemovePropertiesPkFileFromPath(path);
               if (tmp != null) {
                  path = tmp;
               }
            }
            return mMapTileInfo.getImageName(path, col, row, addExt);
         }


         /// <summary>
         /// Only indices above the tile counts are rejected: with 10 columns, column 10 still
         /// yields a URL and column 11 yields null.
         /// </summary>
         public virtual string getImageRemoteUrl(int col, int row) {
            if (col > this.mTiledColumns || row > this.mTiledRows) {
               return null;
               // We leave out the last tile which is incomplete ...
            }
            return mMapTileInfo.getImageUrl(col, row);
         }

         public Details()
            : base() {
            initMembers();
         }

      } // End of => Details<=
      /// <summary>
      /// Gets the detail.
      /// The detail object contains data that is loaded on demand via MapDescriptor.getDetail().
      /// </summary>
      /// <returns>the detail</returns>
      public virtual MapDescriptor.Details getDetail() {
         // A failed load is wrapped in a RuntimeException carrying the localized message and the
         // cause. If it fails before Detail is assigned, Detail stays null and the next call tries
         // the load again.
         if (Detail == null) {
            try {
               this.load(true, this.getFilePath());
            } catch (System.Exception exc) {
               throw new java.lang.RuntimeException(StringTable.mMapLoadRuntimeErr
                                                    + "\n"
                                                    + exc.Message, exc);
            }
         }
         return Detail;
      }

      /// <summary>
      /// Built once from the root and Details paths and forced to end with "/", for example
      /// "maps/a/" plus "tiles" gives "maps/a/tiles/".
      /// </summary>
      public virtual string getPath() {
         if (this.mPath == null) {
            this.mPath = this.mMapPath + this.getDetail().mMapPath;
            this.mPath = this.mPath.EndsWith("/", StringComparison.Ordinal) ? this.mPath : this.mPath + "/";
         }
         return this.mPath;
      }

      /// <summary>
      /// Gets the map descriptor with the given rs ID.
      /// </summary>
      /// <param name="map_rs_id">the map_rs_id</param>
      /// <returns>the map</returns>
      new public static MapDescriptorBase getMap(int map_rs_id) {
         return MapDescriptorBase.loadRS(1, map_rs_id)[0];
      }

      /// <summary>
      /// Returns true if the position is contained in more than one atlas.
      /// </summary>
      /// <param name="x">An X-value relative to the map.</param>
      /// <param name="y">An Y-value relative to the map.</param>
      public virtual bool positionHasRelatedMap(int x, int y) {
         // Converts the pixel to tile column and row with this map's tile size, then asks whether
         // any related map's boxes cover that tile.
         MapDescriptor.Details detail = getDetail();
         this.getRelatedMap(detail.toCol(x), detail.toRow(y));
         return this.getRelatedMap(detail.toCol(x), detail.toRow(y)) != null;
      }


      /// <summary>
      /// Null and empty vectors both count as having no related maps.
      /// </summary>
      public virtual bool hasRelatedMaps() {
         return this.mRelatedMaps != null && this.mRelatedMaps.size() > 0;
      }

      public virtual void clearRelatedMaps() {
         this.mRelatedMaps = null;
      }

      /// <summary>
      /// The vector is created lazily on the first add; later adds skip a map the vector already
      /// contains.
      /// </summary>
      public virtual void addRelatedMap(MapDescriptor rmap) {
         if (this.mRelatedMaps == null) {
            this.mRelatedMaps = new VectorNS<MapDescriptor>();
            this.mRelatedMaps.addElement(rmap);
         } else {
            if (!this.mRelatedMaps.contains(rmap)) {
               this.mRelatedMaps.addElement(rmap);
            }
         }
      }

      /// <summary>
      /// Loads the Details of each related map it checks, which can read their manifests. Maps
      /// without tile boxes never match, since containsColRow returns false for them.
      /// </summary>
      public virtual MapDescriptor getRelatedMap(int col, int row) {
         if (this.mRelatedMaps != null) {
            int size = this.mRelatedMaps.size();
            for (int i = 0; i < size; i++) {
               MapDescriptor rm = this.mRelatedMaps.elementAt(i);
               MapDescriptor.Details rd = rm.getDetail();
               if (this.containsColRow(rd, col, row)) {
                  return rm;
               }
            }
         }
         return null;
      }
      /// <summary>
      /// Calculates the diff-factor to this from other MapDescriptor
      /// </summary>
      /// <param name="to">MapDescriptor to  compare against with</param>
      /// <returns>The diff-factor</returns>
      public virtual double getDiff(MapDescriptor to) {
         MapProjectionBase fromProjection = this.getDetail().mMapProjection;
         MapProjectionBase toProjection = to.getDetail().mMapProjection;
         //recalc cellSize for both maps in meters.
         Coordinate c1 = fromProjection.toCoordinate(0, 0);
         Coordinate c1a = fromProjection.toCoordinate(100, 0);
         double myDiff = c1.distance(c1a);
         c1 = toProjection.toCoordinate(0, 0);
         c1a = toProjection.toCoordinate(100, 0);
         double wayFilesDiff = c1.distance(c1a);
         return myDiff / wayFilesDiff;
      }

      /// <summary>
      /// Any failure, including a failed Details load, is logged and yields null instead of
      /// throwing.
      /// </summary>
      public override Coordinate toCoordinate(int x, int y) {
         try {
            return getDetail().mMapProjection.toCoordinate(x, y);
         } catch(System.Exception exc) {
            ExceptionEx.printStackTrace(exc);
            Log.logErrorNoUi("toCoordinate() x=" + x + " y" + y + " "
                        + getDetail().mMapName, exc);
         }
         return null;
      }

      /// <summary>
      /// On failure {0, 0} is returned, which callers cannot tell apart from a real result at the
      /// map origin.
      /// </summary>
      public override int[] toXyPoint(Coordinate point) {
         try {
            return getDetail().mMapProjection.toXyPoint(point);
         } catch(System.Exception exc) {
            Log.logErrorNoUi("toXyPoint() ", exc);
            return new int[] { 0, 0 };
         }
      }

      /// <summary>
      /// The caller-supplied xy array is passed through to the projection; on failure a new {0, 0}
      /// array is returned instead of the caller's array.
      /// </summary>
      public virtual int[] toXyPoint(Coordinate point, int[] xy) {
         try {
            return getDetail().mMapProjection.toXyPoint(point, xy);
         } catch(System.Exception exc) {
            Log.logErrorNoUi("toXyPoint() ", exc);
            return new int[] { 0, 0 };
         }
      }

      /// <summary>
      /// Same as the two-argument form, with the div value passed through to the projection.
      /// </summary>
      public virtual int[] toXyPoint(Coordinate point, int[] xy, int div) {
         try {
            return getDetail().mMapProjection.toXyPoint(point, xy, div);
         } catch(System.Exception exc) {
            Log.logErrorNoUi("toXyPoint() ", exc);
            return new int[] { 0, 0 };
         }
      }

      /// <summary>
      /// Float variant; on failure it logs and returns {0, 0}.
      /// </summary>
      public virtual float[] toXyPointFloat(Coordinate point) {
         try {
            return this.getDetail().mMapProjection.toXyPointFloat(point);
         } catch(System.Exception exc) {
            ExceptionEx.printStackTrace(exc);
            Log.logErrorNoUi("toXyPoint() " + exc);
            return new float[] { 0.0F, 0.0F };
         }
      }

      /// <summary>
      /// Mixes the nick name's hash with height and width by XOR; Equals relies on this value as
      /// well.
      /// </summary>
      public override int hashCode() {
         int hash = ObjectEx.hashCode(mMapNickName);
         hash ^= mMapHeight;
         hash ^= mMapWidth;
         return hash;
      }

      /// <summary>
      /// Routes .NET hashing to hashCode so hash-based collections agree with Equals.
      /// </summary>
      public override int GetHashCode() {
          return this.hashCode();
      }

      /// <summary>
      /// Two descriptors are equal when they have the same nick name and the same hashCode, which
      /// means the same width XOR height combination.
      /// </summary>
      public override bool Equals(object desc) {
         return (desc is MapDescriptor
                 && ((MapDescriptor)desc).mMapNickName.Equals(this.mMapNickName)
                 && this.hashCode() == ((MapDescriptor)desc).hashCode());
      }

      /// <summary>
      /// The header part (size and reference sections) is parsed on every call, and Details only
      /// when full is true. Java runtime exceptions are rewrapped with a "MapDescriptor1" or
      /// "MapDescriptor2" prefix plus the file name; other exceptions pass through unchanged.
      /// </summary>
      public override void load(bool full, MyHashtable properties, string dbg_file_name) {
         base.load(full, properties, dbg_file_name);
         // Error messages fall back to the nick name when no debug file name was given.
         string fileName = (dbg_file_name != null ? dbg_file_name : "");
         if ((fileName.Equals("") && (mMapNickName != null))) {
            fileName = mMapNickName;
         }
         try {
            mMapWidth = properties.getIntThrow(MAP_WIDTH);
            mMapHeight = properties.getIntThrow(MAP_HEIGHT);

            // Formats 2 and older store three corner points and get exactly one synthetic
            // reference section. Formats 3 and newer store explicit sections, so exactly one of
            // the two branches runs.
            if (mVersion <= 2) {
               // Convert old format to new RefSections
               Coordinate refPointTopLeft =
                   new Coordinate(
                       properties.getThrow(REF_POINT_TOP_LEFT_LAT),
                       properties.getThrow(REF_POINT_TOP_LEFT_LON));
               Coordinate refPointTopRight =
                   new Coordinate(
                       properties.getThrow(REF_POINT_TOP_RIGHT_LAT),
                       properties.getThrow(REF_POINT_TOP_RIGHT_LON));
               Coordinate refPointBottonRight =
                   new Coordinate(
                       properties
                           .getThrow(REF_POINT_BOTTOM_RIGHT_LAT),
                       properties.getThrow(REF_POINT_BOTTON_RIGHT_LON));

               this.mReferenceSections = new pelvabex.location.ReferenceSection[] {
				    new pelvabex.location.ReferenceSection(new int[] { 0, this.mMapWidth, this.mMapWidth }, new int[] { 0, this.mMapHeight, this.mMapHeight }, new Coordinate[] { refPointTopLeft, refPointTopRight, refPointBottonRight
						 })};

            }
            if (mVersion >= 3) {
               java.util.Vector<object> refs = new java.util.Vector<object>();
               int i;
               // Reads RefSection0, RefSection1 and so on until the first missing key, so a gap in
               // the numbering hides every later section.
               for (i = 0; ; i++) {
                  object value = properties.get("RefSection" + i);
                  if (value == null) {
                     break;
                  }
                  refs.addElement(new pelvabex.location.ReferenceSection(((string)value)));
               }
               mReferenceSections = new pelvabex.location.ReferenceSection[refs.size()];
               for (int j = 0; j < mReferenceSections.Length; j++) {
                  mReferenceSections[j] = (pelvabex.location.ReferenceSection)refs.elementAt(j);
               }

               // At least one section is required. This exception is not a Java runtime exception,
               // so it is not rewrapped by the catch below.
               if (mReferenceSections.Length <= 0) {
                  throw new System.Exception("No Reference Section found!");
               }
            }
         } catch (java.lang.RuntimeException exc) {
            throw new System.Exception("MapDescriptor1(\"" + fileName + "\") "
                                       + exc.Message);
         }
         // A header-only load returns here and leaves Detail as it was, either null or from an
         // earlier load.
         if (!full) {
            return;
         }
         // An existing Details object is reused and overwritten, so references to it held
         // elsewhere see the new values.
         if (Detail == null) {
            Detail = new Details();
         }
         try {
            Detail.mMapName = properties.getThrow(MAP_NAME).ToString();
            Detail.mMapPrefix = properties.getThrow(MAP_PREFIX).ToString();
            Detail.mMapPath = properties.getThrow(MAP_PATH).ToString();

            // Format 4 and newer name the projection explicitly; a GeoProjection additionally sets
            // bit 16 of mType. Older formats get a projection derived from the reference sections
            // alone.
            if (mVersion >= 4) {
               Detail.mMapProjection =
                   MapProjectionBase.create(properties.getThrow(PROJECTION), mReferenceSections);
               if (Detail.mMapProjection is GeoProjection) {
                  mType |= 16;
               }
            } else {
               Detail.mMapProjection =
                   MapProjectionBase.create(null, mReferenceSections);
            }

            // Tile counts and sizes are mandatory (getIntThrow); the delimiter, content key id and
            // map version are read with getInt and may be absent.
            Detail.mTiledColumns = properties.getIntThrow(TILED_COL);
            Detail.mTiledRows = properties.getIntThrow(TILED_ROW);
            Detail.mTiledWidth = properties.getIntThrow(TILED_WIDTH);
            Detail.mTiledHeight = properties.getIntThrow(TILED_HEIGHT);
            Detail.mTiledDelimiter = properties.getInt(TILED_DELIMITER);

            Detail.mContentKeyId = properties.getInt(CONTENT_KEY_ID);

            Detail.mMapVersion = properties.getInt(MAP_VERSION);

            // Before format 5 the mode is inferred: a non-zero content key id means
            // ENCRYPTION_MODE_HANDY_SPEC. Otherwise the mode is left unchanged, which is
            // ENCRYPTION_MODE_NO on a fresh Details.
            if (mVersion >= 5) {
               Detail.mEncryptionMode = properties.getInt(ENCRYPTION_MODE_ID);
            } else {
               // If the mapversion is smaller then 5
               // take the ContentKeyId as an indicator for encryption
               if (Detail.mContentKeyId != 0) {
                  Detail.mEncryptionMode = ENCRYPTION_MODE_HANDY_SPEC;
               }
            }

            // Content and license ids are taken only when non-blank after trimming; blank entries
            // keep the empty content id and a null license id.
            if (mVersion >= 6) {
               string contentId = properties.getString(CONTENT_ID);
               if ((null != contentId)
                   && (StringEx.trim(contentId).Length > 0)) {
                  Detail.mContentId = new ContentId(contentId);
               }
               string licenseId = properties.getString(LICENSE_ID);
               if ((null != licenseId)
                   && (StringEx.trim(licenseId).Length > 0)) {
                  Detail.mLicenseId = StringHelper.hex2bytes(licenseId);
               }
               Detail.mRemotekeynr = properties.getInt(REMOTEKEY_NR);
            }

            // The count selects numbered keys: with a count of 2, TiledColumnsStart_0 and
            // TiledColumnsStart_1 are read, and likewise for the other three bounds. Each listed
            // key must exist.
            if (mVersion >= 9) {
               int i = properties.getInt(TILED_BBOXES_COUNT);
               Detail.mTiledColumnsStart = new int[i];
               Detail.mTiledRowsStart = new int[i];
               Detail.mTiledColumnsEnd = new int[i];
               Detail.mTiledRowsEnd = new int[i];
               for (int j = 0; j < i; j++) {
                  Detail.mTiledColumnsStart[j] = properties.getIntThrow(TILED_COL_START + "_" + j);
                  Detail.mTiledRowsStart[j] = properties.getIntThrow(TILED_ROW_START + "_" + j);
                  Detail.mTiledColumnsEnd[j] = properties.getIntThrow(TILED_COL_END + "_" + j);
                  Detail.mTiledRowsEnd[j] = properties.getIntThrow(TILED_ROW_END + "_" + j);
               }
            }

            Detail.mVirtual = properties.getBool(MAP_VIRTUAL);

            // Meters per pixel: a GeoProjection supplies its cell size directly. Otherwise the
            // distance between the projected points (0,0) and (0,mMapWidth) is divided by the
            // width, for example 5000 m over 2000 px gives 2.5.
            if (Detail.mMapProjection is GeoProjection) {
               Detail.mPixelMeterFactor = ((GeoProjection)Detail.mMapProjection).mCelSize;
            } else {
               Coordinate c1 = Detail.mMapProjection.toCoordinate(0, 0);
               Coordinate c2 = Detail.mMapProjection.toCoordinate(0, this.mMapWidth);
               double distance = c1.distance(c2);

               Detail.mPixelMeterFactor = distance / (double)mMapWidth;
            }
            // The tile-info object is created last, from this descriptor and the optional TileInfo
            // string.
            Detail.mMapTileInfo = MapTileInfoBase.create(this, properties.getString(TILE_INFO));
         } catch (java.lang.RuntimeException exc) {
            throw new System.Exception("MapDescriptor2(\"" + fileName + "\") "
                                       + exc.Message);
         }
      }

      /// <summary>
      /// Truncates each distance to whole meters, then integer-divides by 1000: 12345.6 m and 8999
      /// m give "12x8km". GeoProjection maps, a missing projection and any failure return null.
      /// </summary>
      public virtual string getKmStr() {
         MapProjectionBase mapProjection = this.getDetail().mMapProjection;
         if (!(mapProjection is GeoProjection) && mapProjection != null) {
            try {
               Coordinate c1 = mapProjection.toCoordinate(0, 0);
               Coordinate c2 = mapProjection.toCoordinate(0, this.mMapWidth);
               Coordinate c3 = mapProjection.toCoordinate(this.mMapHeight, 0);
               return ((int)c1.distance(c2)) / 1000 + "x" + ((int)c1.distance(c3)) / 1000 + "km";
            } catch (System.Exception) {
            }
         }
         return null;
      }

      public virtual string getMapIconName() {
         return "map.svg";
      }

      /// <summary>
      /// Without a map path, the bare manifest name is returned.
      /// </summary>
      public override string getFilePath() {
         if (mMapPath != null) {
            return StringHelper.combinePath(mMapPath, MAP_MANIFEST);
         } else {
            return MAP_MANIFEST;
         }
      }

      public override void load(bool full, FileConnection fc) {
         base.load(full, fc);
         this.setMapPath("file://" + fc.getPath());
      }

      /// <summary>
      /// Writes the descriptor in the same key=value form that load reads. A format version of 2 or
      /// less is raised to 3 on the object itself first, so the base output matches the RefSection
      /// entries written here. With full, Details is loaded if needed.
      /// </summary>
      public override string ToString(bool full) {
         java.lang.StringBuffer buf = new java.lang.StringBuffer(512);
         if (mVersion <= 2) {
            mVersion = 3;
         }
         buf.append(base.ToString(full));
         buf.append("\n");
         buf.append(MAP_WIDTH);
         buf.append("=");
         buf.append(mMapWidth);
         buf.append("\n");
         buf.append(MAP_HEIGHT);
         buf.append("=");
         buf.append(mMapHeight);
         buf.append("\n");
         if (mReferenceSections != null) {
            for (int i = 0; i < mReferenceSections.Length; i++) {
               buf.append("RefSection" + i);
               buf.append("=");
               buf.append(mReferenceSections[i].ToString());
               buf.append("\n");
            }
         }

         if (!full) {
            return buf.ToString();
         }
         MapDescriptor.Details detail = getDetail();
         buf.append("\n");
         buf.append(MAP_NAME);
         buf.append("=");
         buf.append(detail.mMapName);
         buf.append("\n");
         buf.append(MAP_PREFIX);
         buf.append("=");
         buf.append(detail.mMapPrefix);
         buf.append("\n");
         buf.append(TILED_COL);
         buf.append("=");
         buf.append(detail.mTiledColumns);
         buf.append("\n");
         buf.append(TILED_ROW);
         buf.append("=");
         buf.append(detail.mTiledRows);
         buf.append("\n");
         buf.append(TILED_WIDTH);
         buf.append("=");
         buf.append(detail.mTiledWidth);
         buf.append("\n");
         buf.append(TILED_HEIGHT);
         buf.append("=");
         buf.append(detail.mTiledHeight);

         return buf.ToString();
      }

      /// <summary>
      /// Recursively collects header-only descriptors below root into ds. Failures to build one are
      /// appended to error_string, separated by blank lines, and the scan goes on. The connection
      /// is opened read-only and closed at the end.
      /// </summary>
      public static void reload(string root,
                                   java.lang.StringBuffer error_string,
                                   java.util.Vector<object> ds,
                                   java.util.Vector<object> ds_atlas_files) {
         FileConnection fc =
             (FileConnection)javax.microedition.io.Connector.open(root, javax.microedition.io.Connector.READ);
         if (fc.exists()) {
            if (fc.isDirectory()) {
               string manifestFile = fc.getURL() + MAP_MANIFEST;
               // A directory holding a map manifest is treated as a single map: only that manifest
               // is loaded and subfolders are not scanned.
               if (DirectoryManager.doesFileExist(manifestFile)) {
                  reload(manifestFile, error_string, ds,
                         ds_atlas_files);
               } else {
                  // Check for atlas file:
                  string atlasFile =
                      fc.getURL() + ATLAS_MANIFEST;
                  // Atlas manifests are collected only when a list is supplied; the directory is
                  // scanned further in either case.
                  if (ds_atlas_files != null && DirectoryManager.doesFileExist(atlasFile)) {
                     ds_atlas_files.addElement(atlasFile);
                  }
                  // Go recursive over all directories:
                  java.util.Enumeration<object> e = fc.list("*", true);
                  while (e.hasMoreElements()) {
                     string temp = e.nextElement().ToString();
                     // Entry names are lowercased on every platform except iPhone, before the
                     // manifest-name test below.
                     if (!Platform.Instance.isIphone()) {
                        temp = temp.ToLower();
                     }
                     // Entries without a dot are treated as directories; entries whose name
                     // contains the manifest name are loaded as maps.
                     if ((temp.IndexOf('.') == -1)
                         || (temp.IndexOf(MAP_MANIFEST) != -1)) {
                        string s = fc.getURL() + temp;
                        reload(s, error_string, ds, ds_atlas_files);
                     }
                  }
               }
            } else {
               // Assume it's a map file if the name contains "properties"
               if (StringEx.indexOf(fc.getName(), MAP_MANIFEST) != -1) {
                  try {
                     string fileName = fc.getURL();

                     // Loaded header-only (load_full false); Details are read later on demand.
                     MapDescriptorBase anMap = new MapDescriptor(
                         fileName, false);

                     ds.addElement(anMap);
                  } catch (System.Exception e) {
                     if (error_string != null) {
                        error_string.append("\n\n");
                        error_string.append(e.Message);
                     }
                  }
               }
            }
         }
         fc.close();
      }

      /// <summary>
      /// The path is logical when StringEx.indexOf finds ':' with start index 5, so the colon of a
      /// "file:" prefix at index 4 does not count on its own.
      /// </summary>
      public static bool isLogicalPath(string path) {
         return StringEx.indexOf(path, ':', 5) > 0;

      }

      /// <summary>
      /// Scans root first, then "maps/" under every file-system root's application path. Roots
      /// whose logical or non-logical style differs from root's, or that equal root, are skipped.
      /// Errors from any one root are logged and do not stop the others.
      /// </summary>
      public static MapDescriptorBase[] reload(string root,
                                                  java.lang.StringBuffer error_string,
                                                  java.util.Vector<object> ds_atlas_files,
                                                  bool online) {
         java.util.Vector<object> ds = new java.util.Vector<object>();

         reload(root, error_string, ds, ds_atlas_files);

         bool logical = isLogicalPath(root);

         DirectoryManager.DirectoryItem[] roots =
             DirectoryManager.getFileSystemRoots();
         for (int i = 0; i < roots.Length; i++) {
            try {
               if (roots[i].mAppPath != null) {
                  string tmp = StringHelper.ensureSlashAtTheEnd(roots[i].mAppPath);
                  string path = tmp + "maps/";
                  if (logical != isLogicalPath(path)) {
                     continue;
                  }
                  if (path.Equals(root)) {
                     continue;
                  }
                  reload(path, error_string, ds, ds_atlas_files);
               }
            } catch (System.Exception e) {
               Log.println("E = " + e);
            }
         }
         return convert(ds);
      }

      /// <summary>
      /// Reads every stored record-store descriptor of type 1.
      /// </summary>
      public static MapDescriptorBase[] load() {
         return MapDescriptorBase.loadRS(1);
      }

      public override MapDescriptor getMapDescriptor() {
         return this;
      }

      /// <summary>
      /// Returns 0 when the map can be opened, 1 for a content-key problem (with text appended to
      /// ret_info) and 2 when a required license is missing. The license, professional and no-patch
      /// modes decide early; all other modes fall through to the device-key check, which is skipped
      /// when the content key id is 0.
      /// </summary>
      public override int canOpen(java.lang.StringBuffer ret_info) {
         MapDescriptor.Details detail = this.getDetail();
         int ret = 1;
         // A license mode map opens only if a license for its content id is found; a lookup that
         // throws also counts as missing.
         if (detail.mEncryptionMode == ENCRYPTION_MODE_LICENSE) {
            try {
               ILicense lic = LicenseManager.me().findLicense(detail.mContentId.mContentId);
               if (lic == null) {
                  return 2;
               }
            } catch (System.Exception) {
               return 2;
            }
            ret = 0;
         }

         // Remote key numbers 0, 2 and 3 are accepted here. Any other number is logged and falls
         // through to the content-key check.
         if (detail.mEncryptionMode == ENCRYPTION_MODE_PROF) {
            if (detail.mRemotekeynr != 1
                && 0 <= detail.mRemotekeynr
                && detail.mRemotekeynr <= 3) {
               ret = 0;
            } else {
               Log.logErrorNoUi("EncryptionMode: ENCRYPTION_MODE_PROF with remotekeynr not \"0,2,3\" ist not implemented yet! " + detail.mRemotekeynr);
            }
         }

         if (detail.mEncryptionMode == ENCRYPTION_MODE_NO_NO_PATCH) {
            ret = 0;
         }

         if (ret == 0) {
            return ret;
         }

         if (detail.mContentKeyId == 0) {
            return 0;
         }

         // Try to get key of this device
         ApplicationKeyBase.KeyPair aKey = null;
         try {
            // The device key is derived from the map's remote key number; if that fails, the map
            // cannot be opened.
            aKey = ApplicationKey.createContentKey(null, detail.mRemotekeynr);
         } catch (System.Exception) {
            Log.logErrorNoUi("Could not create ContentKey!");
            if (ret_info != null) {
               ret_info.append(StringTable.mError_0118);
            }
            return 1;
         }

         // Check if map data fits to that key
         if (aKey.KeyId != detail.mContentKeyId) {
            Log.logErrorNoUi("ContentkeyId (device): "
                             + aKey.KeyId);
            Log.logErrorNoUi("mContentKeyId(device): "
                             + detail.mContentKeyId);
            if (ret_info != null) {
               ret_info.append(StringTable.mError_0117);
            }
            return 1;
         }

         // all data passed the check sucessfully
         return 0;
      }

      /// <summary>
      /// The bounds are strict, and row and column 0 are excluded too: on a 1000 px wide map, x
      /// must be between 1 and 999. Failures are logged and yield null.
      /// </summary>
      public override int[] containsPosition(Coordinate pos) {
         int[] point = null;
         try {
            point = getDetail().mMapProjection.toXyPoint(pos);
            if ((point != null) && (point[0] > 0)
                && (point[1] > 0) && (mMapWidth > point[0])
                && (mMapHeight > point[1])) {
               return point;
            }
         } catch(System.Exception exc) {
            ExceptionEx.printStackTrace(exc);
            Log.logErrorNoUi("toXyPoint() " + exc);
         }
         return null;
      }

       /// <summary>
       /// Tests each section with the world coordinates of its first and third reference points. A
       /// map without sections counts as containing every location.
       /// </summary>
       public virtual bool contains3DLocation(Coordinate location){
            if(this.mReferenceSections!=null && this.mReferenceSections.Length>=1){
                for(var i=0;i<this.mReferenceSections.Length;i++){
                    var section = this.mReferenceSections[i];
                    if(location.contains(section.mRefPoints[0].mWorldCoordinate, section.mRefPoints[2].mWorldCoordinate)){
                            return true;
                    }
                }
                return false;
            }
            return true;
        }

      /// <summary>
      /// Uses the first three reference points of each section; without sections every location
      /// counts as contained.
      /// </summary>
      public override bool containsLocation(Coordinate location){
            if(this.mReferenceSections!=null && this.mReferenceSections.Length>=1){
                for(var i=0;i<this.mReferenceSections.Length;i++){
                    var section = this.mReferenceSections[i];
                    if(location.contains(section.mRefPoints[0].mWorldCoordinate, section.mRefPoints[1].mWorldCoordinate, section.mRefPoints[2].mWorldCoordinate)){
                            return true;
                    }
                }
                return false;
            }
            return true;
        }

       /// <summary>
       /// Large lists are sampled: with 100 locations, indices 0, 32, 64 and 96 are tested, and
       /// then the last one, 99. An empty list returns false.
       /// </summary>
       public virtual bool containsLocation(VectorNS<pelvabex.location.Coordinate> locations){
        int size = locations.size();
            int skip = 1;
            if(size > 32){
                skip = 32;
            }
            object[] lox = locations.getAllElements();
            for (int i = 0; i < size; i += skip) {
                if(this.containsLocation((Coordinate)lox[i])){
                    return true;
                }
            }
            return size > 0 && this.containsLocation(locations.elementAt(size - 1));
       }

      /// <summary>
      /// A null d means this map's own Details. Bounds are inclusive on all four sides. Without
      /// boxes, or with an empty box list, the result is false.
      /// </summary>
      public virtual bool containsColRow(MapDescriptor.Details d, int col, int row) {
         d = (d == null) ? getDetail() : d;
         if (d.mTiledColumnsStart != null) {
            for (int j = 0; j < d.mTiledColumnsStart.Length; j++) {
               if (d.mTiledColumnsStart[j] <= col
                   && d.mTiledRowsStart[j] <= row
                   && d.mTiledColumnsEnd[j] >= col
                   && d.mTiledRowsEnd[j] >= row) {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Only upper bounds are checked, so negative coordinates pass the first test. Maps without
      /// tile boxes accept every point below width and height; with boxes, x=600 and y=300 on 256
      /// px tiles checks tile column 2, row 1.
      /// </summary>
      public virtual bool containsXY(int x, int y) {
         if (x < mMapWidth && y < mMapHeight) {
            MapDescriptor.Details detail = getDetail();
            if (detail.mTiledColumnsStart == null) {
               return true;
            }
            return containsColRow(detail,
                                  detail.toCol(x),
                                  detail.toRow(y));
         } else {
            return false;
         }
      }

      /// <summary>
      /// Longitude is the plain midpoint of the first section's first and third points. Latitude is
      /// averaged in sine space, then converted back with asin: for 0° and 60°, sin gives 0 and
      /// 0.866, the mean is 0.433, so about 25.7°.
      /// </summary>
      public virtual Coordinate getEstimatedCenterMercator() {
         if (mReferenceSections != null && mReferenceSections.Length >= 1) {
            pelvabex.location.ReferenceSection ref_sec = mReferenceSections[0];
            if (ref_sec.mRefPoints.Length > 0) {
               Coordinate refT1 = ref_sec.mRefPoints[0].mWorldCoordinate;
               Coordinate refT3 = ref_sec.mRefPoints[2].mWorldCoordinate;
               double lat1 = refT1.getLatitude();
               double lat3 = refT3.getLatitude();
               double lon1 = refT1.getLongitude();
               double lon3 = refT3.getLongitude();
               double new_lon = lon1 + (lon3 - lon1) * 0.5;
               double lat1merc = MathJava.sin(MathJava.toRadians(lat1));
               double lat3merc = MathJava.sin(MathJava.toRadians(lat3));
               double diffmerc = MathJava.abs(lat3merc + (lat1merc - lat3merc) * 0.5);
               double new_lat = MathJava.toDegrees(MathJava.asin(diffmerc));

               return new Coordinate(new_lat, new_lon, 0f);
            }
         }
         return null;
      }

      /// <summary>
      /// With tile boxes, returns the pixel at the middle tile of the first box: columns 4 to 9
      /// give (5/2)+4 = 6, and 6 × 256 = 1536. Without boxes, returns half the map size.
      /// </summary>
      public virtual int[] getCenterXY() {
         MapDescriptor.Details detail = getDetail();
         if (detail.mTiledColumnsStart != null && detail.mTiledColumnsStart.Length > 0) {
            int firstTileColsCount = ((detail.mTiledColumnsEnd[0] - detail.mTiledColumnsStart[0]) / 2) + detail.mTiledColumnsStart[0];
            int firstTileRowsCount = ((detail.mTiledRowsEnd[0] - detail.mTiledRowsStart[0]) / 2) + detail.mTiledRowsStart[0];

            return new int[] { detail.mTiledWidth * firstTileColsCount, detail.mTiledHeight * firstTileRowsCount };
         }

         return new int[] { this.mMapWidth / 2, this.mMapHeight / 2 };
      }



      /// <summary>
      /// Loads Details when needed.
      /// </summary>
      public virtual ContentId getContentId() {
         return getDetail().mContentId;
      }

      /// <summary>
      /// Decided only by the runtime type of the tile-info object created during the full load.
      /// </summary>
      public virtual bool isOsmMap() {
         return getDetail().mMapTileInfo is MapTileInfoOsm;
      }

      /// <summary>
      /// The context code mirrors the encryption mode (1, 3, 4), and only professional mode passes
      /// the remote key number. The unencrypted modes and any mode not listed return null.
      /// </summary>
      public virtual SealDecryptStream.DecryptStreamContext newDecryptStreamContext() {
         MapDescriptor mapDesc = this;
         MapDescriptor.Details mapDetails = mapDesc.getDetail();
         switch (mapDetails.mEncryptionMode) {
            case ENCRYPTION_MODE_NO: return null;
            case ENCRYPTION_MODE_HANDY_SPEC: return new SealDecryptStream.DecryptStreamContext(
               1,
               mapDetails.mContentId.mContentId,
               mapDetails.mContentKeyId,
               0);
            case ENCRYPTION_MODE_LICENSE: return new SealDecryptStream.DecryptStreamContext(
               3,
               mapDetails.mContentId.mContentId,
               mapDetails.mContentKeyId,
               0);
            case ENCRYPTION_MODE_PROF: return new SealDecryptStream.DecryptStreamContext(
               4,
               mapDetails.mContentId.mContentId,
               mapDetails.mContentKeyId,
               mapDetails.mRemotekeynr);
            case ENCRYPTION_MODE_NO_NO_PATCH: return null;
         }
         return null;
      }

      /// <summary>
      /// Both unencrypted modes get a PatchInputStream using the version-based patch mode.
      /// Encrypted modes get a SealDecryptStream with the same parameters as
      /// newDecryptStreamContext plus the given context; other modes return null.
      /// </summary>
      public virtual FileInputStream getDecryptStream(SealDecryptStream.DecryptStreamContext context) {
         MapDescriptor mapDesc = this;
         MapDescriptor.Details mapDetails = mapDesc.getDetail();
         switch (mapDetails.mEncryptionMode) {
            case ENCRYPTION_MODE_NO: return new PatchInputStream(mapDesc.getPatchMode());
            case ENCRYPTION_MODE_HANDY_SPEC: return new SealDecryptStream(
               1,
               mapDetails.mContentId.mContentId,
               mapDetails.mContentKeyId,
               0,
               context);
            case ENCRYPTION_MODE_LICENSE: return new SealDecryptStream(
               3,
               mapDetails.mContentId.mContentId,
               mapDetails.mContentKeyId,
               0,
               context);
            case ENCRYPTION_MODE_PROF: return new SealDecryptStream(
                4,
                mapDetails.mContentId.mContentId,
                mapDetails.mContentKeyId,
                mapDetails.mRemotekeynr,
               context);
            case ENCRYPTION_MODE_NO_NO_PATCH: return new PatchInputStream(mapDesc.getPatchMode());
         }
         return null;
      }

      /// <summary>
      /// Without an atlas, both demo-mode and overview-level blocking stay off.
      /// </summary>
      public virtual bool shouldDisableDemoMode() {
         return mAtlas != null && mAtlas.shouldDisableDemoMode();
      }

      public virtual bool shouldBlockOverviewMapLevels() {
         return mAtlas != null && mAtlas.shouldBlockOverviewMapLevels();
      }

      /// <summary>
      /// An atlas name that starts with one of the prefix constants allows 3D regardless of the
      /// atlas's own answer. A map without an atlas never allows 3D.
      /// </summary>
      public virtual bool is3dAllowed() {
         if (mAtlas != null) {
            string name = mAtlas.getName();
            if (StringEx.startsWith(name, KompasPraefix)
                || StringEx.startsWith(name, AustriaPraefix)
                || StringEx.startsWith(name, GermanyPraefix)
                || StringEx.startsWith(name, OpenStreetMapPraefix)
                || StringEx.startsWith(name, OpenCycleMapPraefix)) {
               return true;
            }
            return mAtlas.is3dAllowed();
         }
         return false;
      }

      /// <summary>
      /// Returns the factor computed at full load, loading Details first if needed.
      /// </summary>
      public virtual double getPixel2MeterFactor() {
         return getDetail().mPixelMeterFactor;
      }

       /// <summary>
       /// The descriptor itself serves as its projection state object.
       /// </summary>
       public override object getProjectionState() {
           return this;
       }
   }
}
