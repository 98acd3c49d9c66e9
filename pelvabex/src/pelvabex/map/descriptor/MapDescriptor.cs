/*
 * Describes one tiled map read from a properties manifest, in two layers. A light layer of pixel
 * size and reference sections is loaded every time. A Details layer of names, tiling, projection,
 * encryption and tile naming is loaded only on a full load or on demand through getDetail. Most
 * projection, containment and decryption queries go through getDetail, so on a lightly loaded
 * descriptor they reload the manifest from getFilePath. An attached atlas of version 10 or more
 * overrides the manifest's licensing and naming fields. The static reload methods scan map folders
 * and hand each file to the format matching its URL.
 */
using System;
using pelvabex.io;
using pelvabex.location;
using pelvabex.license;
using pelvabex.map;
using pelvabex.map.descriptor;
using pelvabex.map.descriptor.format;
using pelvabex.util;
using java.lang;
using java.util;
using shared.valderen.crypt;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.lang;
using shared.valderen.map;
using shared.valderen.util;
using pelvabex.apps.common;
using javax.microedition.io.file;

namespace pelvabex.map.descriptor
{
	/// <summary>
	/// This class describes a map. It the Logical Top-Level-Class for the maps.   
	/// </summary>
	public class MapDescriptor:MapDescriptorBase, IMapDescriptor
	{
		public const int RESTRICTION_MAX_MAP_WIDTH = 0;
		public const int RESTRICTION_MAX_MAP_HEIGHT = 0;

		/// <summary>
		/// Values stored in Details.mEncryptionMode; canOpen, newDecryptStreamContext and
		/// getDecryptStream each switch on them.
		/// </summary>
		public const int ENCRYPTION_MODE_PATCH_LEGACY = 0;
		public const int ENCRYPTION_MODE_HANDY_SPEC = 1;
		public const int ENCRYPTION_MODE_USER_SPEC = 2;
		public const int ENCRYPTION_MODE_LICENSE = 3;
		public const int ENCRYPTION_MODE_PROF = 4;
		public const int ENCRYPTION_MODE_PATCH = 5;
		public const int ENCRYPTION_MODE_NO_PATCH = 6;

		public const int MAP_MODE_LEGACY = 0;
		public const int MAP_MODE_UTM = 1;
		

        public const string X_CAL = "XCal"; /* X calibration parameter (optional) */
        public const string Y_CAL = "YCal"; /* Y calibration parameter (optional) */

		/// <summary>
		/// Manifest keys read by load and partly written back by toProperties; those read with
		/// getThrow or getIntThrow are required, the others fall back to the getter's default.
		/// </summary>
		public const string MAP_NAME = "MapName"; /* Human readable mapname */
		public const string MAP_PREFIX = "MapPrefix"; /* [DEPRECATED] common prefix for tiled maps */
		public const string MAP_PATH = "MapPath"; /* [logical] Path to folder containing tiled images */
		public const string MAP_WIDTH = "MapWidth"; /* Only needed in patch mode */
		public const string MAP_HEIGHT = "MapHeight";/* Only needed in patch mode */

		/// <summary>
		/// Only manifests of version 2 or lower use these three corner points, and load turns them
		/// into a single reference section.
		/// </summary>
		public const string REF_POINT_TOP_LEFT_LAT = "RefPointTopLeftLat";/* RP0 lat, Top-Left in decimal degree */
		public const string REF_POINT_TOP_LEFT_LON = "RefPointTopLeftLon"; /* RP0 lon, Top-Left in decimal degree */
		public const string REF_POINT_TOP_RIGHT_LAT = "RefPointTopRightLat"; /* RP1  lat, Top-Right in decimal degree */
		public const string REF_POINT_TOP_RIGHT_LON = "RefPointTopRightLon"; /* RP1  lon, lat, Top-Right in decimal degree */
		public const string REF_POINT_BOTTOM_RIGHT_LAT = "RefPointBottomRightLat"; /* RP2 lat,Bottom-Right in decimal degree */
		public const string REF_POINT_BOTTON_RIGHT_LON = "RefPointBottomRightLon"; /* RP2 lon, Bottom Right in decimal degree */

		/// <summary>
		/// getImageRemoteUrl returns null for a column or row above these counts.
		/// </summary>
		public const string TILED_COL = "TiledColumns"; /* Number of tiled data in column direction */
		public const string TILED_ROW = "TiledRows"; /* Number of tiled data in row direction */

		public const string TILED_WIDTH = "TiledWidth"; /* pixel width of tiled data */
		public const string TILED_HEIGHT = "TiledHeight"; /* pixel height of tiled data */
		public const string TILED_DELIMITER = "TiledDelimiter"; /* pixel offset at the intersection as tiled data */

		public const string MAP_VERSION = "MapVersion"; /* Version of Map Data */
		
		/// <summary>
		/// Tile bounding-box keys are only read for version 9, each suffixed with "_" and the box
		/// index, e.g. "TiledColumnsStart_0"; TiledBBoxesCount gives how many boxes there are.
		/// </summary>
		public const string TILED_COL_START = "TiledColumnsStart"; 
		public const string TILED_ROW_START = "TiledRowsStart"; 

		public const string TILED_COL_END = "TiledColumnsEnd"; 
		public const string TILED_ROW_END = "TiledRowsEnd"; 
		public const string TILED_BBOXES_COUNT = "TiledBBoxesCount";

		public const string MAP_VIRTUAL = "Virtual";

		public const string PROJECTION = "Projection";
		public const string TILE_INFO = "TileInfo";
		
        /// <summary>
        /// Pixel-to-world calibration; from version 3 it is read from "RefSection0", "RefSection1",
        /// … up to the first missing index and written back the same way by toProperties.
        /// </summary>
        public ReferenceSection[] mReferenceSections;

		//logical root path !!
		public string mPath;

		/// <summary>
		/// Pixel size from the required MapWidth/MapHeight keys; containsPosition and containsXY
		/// use it as bounds, and hashCode mixes it in.
		/// </summary>
		public int mMapWidth;
		public int mMapHeight;

		/// <summary>
		/// Set to -1 by initMembers before any load; copied by transferValuesMapDescriptor.
		/// </summary>
		public int mMapZoomIndex;

		public bool mLastUse;
		public MapAtlas mAtlas;
		/// <summary>
		/// Other maps whose tile boxes getRelatedMap searches by column and row; addRelatedMap
		/// keeps it free of duplicates.
		/// </summary>
		public VectorNSWithCurrentIndex<MapDescriptor> mRelatedMaps;

	    /// <summary>
	    /// Stays null until a full load; read it through getDetail, which fills it on demand.
	    /// </summary>
	    public MapDescriptor.Details Detail = null;

		#region Konstanten
		/// <summary>
		/// is3dAllowed returns true for any atlas whose name starts with one of these prefixes,
		/// without asking the atlas.
		/// </summary>
		public const String KompasPraefix = "Kompass";
		public const String AustriaPraefix = "Österreich";
		public const String GermanyPraefix = "Deutschland";
		public const String OpenStreetMapPraefix = "OpenStreetMap";
		public const String OpenCycleMapPraefix = "OpenCycleMap";
		public const String GoogleMapsPraefix = "Google Map";
		#endregion //Konstanten
		#region Methods

		/// <summary>
		/// Each constructor calls this before loading, so -1 marks a descriptor with no zoom index
		/// assigned yet.
		/// </summary>
		private void initMembers() {
			mMapZoomIndex = -1;
		}

		/// <summary>
		/// Reference fields are assigned rather than cloned, so both descriptors share the same
		/// reference-section array. Detail is not transferred, so this descriptor loads its own on
		/// the next getDetail call.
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
		/// Joins the base map path with Detail's relative path and adds a trailing slash.
		/// Details.getImageName then strips any properties pk file from the path and lets the tile
		/// info build the name.
		/// </summary>
		public virtual string getImageName(int col, int row) {
			MapDescriptor.Details d = getDetail();
			return d.getImageName(StringHelper.ensureSlashAtTheEnd(mMapPath+d.mMapPath), col, row);
		}

		public virtual void setAtlas(MapAtlas atlas) {
			this.mAtlas = atlas;
		}

		public virtual MapAtlas getAtlas() {
			return this.mAtlas;
		}

		/// <summary>
		/// Uses Detail's relative path, or the base map path when that is null or empty. A path
		/// containing "properties" is excluded from the pk tests but can still match the
		/// case-insensitive ".mbtiles" suffix. For example, "maps/alps.pk2/" gives true and
		/// "maps/alps.properties.pk" gives false.
		/// </summary>
		public virtual bool isPackageMode() {
			String packagePath = getDetail().mMapPath;
			if (packagePath == null || packagePath.Length == 0) {
				packagePath = mMapPath;
			}
			if (packagePath != null) {
				bool isPropertiesPack = packagePath.indexOf("properties") != -1;
				if (!isPropertiesPack && packagePath.indexOf(".pk") != -1) {
					return true;
				}
				if (!isPropertiesPack && packagePath.indexOf(".pk2/") != -1) {
					return true;
				}
                if (packagePath.trim().toLowerCase().endsWith(".mbtiles"))
                {
			        return true;
                }
			}
			return false;
		}

		/// <summary>
		/// Package mode wins over allowOnline: a package map returns 2 even when online access is
		/// allowed.
		/// </summary>
		public virtual int getFileMode(bool allowOnline) {
			if (isPackageMode()) {
				return 2;
			}
			if (allowOnline) {
				return FileDB.MODE_NETWORK;
			}
			return 0;
		}

        /// <summary>
        /// Passes 13 to the base constructor when the file name contains "/net/", otherwise 1. The
        /// map path is set only after load, so during this load mMapPath does not yet hold the
        /// manifest's directory.
        /// </summary>
        public MapDescriptor(String file_name, bool load_full, MapAtlas atlas)
            : base(file_name.indexOf("/net/") == -1 ? 1 : 13)
        {
			initMembers();
			if (atlas != null) {
				this.mAtlas = atlas;
			}
			this.load(load_full, file_name);
			setMapPath(FileIo.getDirectoryFromPath(file_name)+"/");
		}

		/// <summary>
		/// Loads the full manifest with no atlas attached.
		/// </summary>
		public MapDescriptor(String file_name)
            : this(file_name, true, null)
        {
		}

		/// <summary>
		/// Used for loading the Maps from my container.
		/// </summary>
		/// <param name="data"></param>
		public MapDescriptor(byte[] data,int rs_id)
            : base(1)
        {
			// The zoom index is reset before loading, so a value set during loading is not
			// overwritten.
			initMembers();
			// Only the light layer is parsed from the bytes, and mRsId is assigned after load.
			// Detail is built later by getDetail, which reads from getFilePath rather than from
			// these bytes.
			this.load(false,data,"");
            mRsId = rs_id;
		}

        /// <summary>
        /// Loads nothing; the caller must fill the fields or call load before using the geometry
        /// methods.
        /// </summary>
        public MapDescriptor()
            : base(1)
        {
			initMembers();
		}

		/// <summary>
		/// Returns 1 for descriptor version 7 or higher, else 0; getDecryptStream passes the result
		/// to PatchInputStream.
		/// </summary>
		public virtual int getPatchMode() {
			int res;
			if (this.mVersion>=7) {
				res = 1;
			} else {
				res = 0;
			}
			return res;
		}

		/// <summary>
		/// With includePkFile set, Detail's relative path is appended, which forces Detail to load.
		/// Both results then go through NetContentLoader, and a null reply keeps the path
		/// unchanged.
		/// </summary>
		public override String getMapPath(bool includePkFile) {
			String mapPath = null;
			MapDescriptor.Details d = getDetail();
			if (includePkFile) {
                mapPath = mMapPath + d.mMapPath;
			} else {
				mapPath = mMapPath;
			}
			String withoutPropertiesPkFile = NetContentLoader.requestRemovePropertiesPkFileFromPath(mapPath);
            if (withoutPropertiesPkFile != null) {
                mapPath = withoutPropertiesPkFile;
            }
			return mapPath;
		}

		/// <summary>
		/// The tile URL is null when outside the grid. The zoom passed to applyKey is -1 for maps
		/// whose tile info is not OSM.
		/// </summary>
		public virtual String getRemoteUrlWithKey(int col, int row) {
			String remoteImageName = getDetail().getImageRemoteUrl(col, row);
			return applyKey(remoteImageName, getOsmZoomLevel(), col, row);
		}

		/// <summary>
		/// Without an atlas the URL comes back unchanged.
		/// </summary>
		public virtual String applyKey(String url, int z, int col, int row) {
			MapAtlas atlas = this.getAtlas();
			if (atlas != null) {
				return atlas.applyKey(url, z, col, row);
			}
			return url;
		}
		

	    /// <summary>
		/// Use this instead of mDetail!
		/// This method loads mDetail on demand. This saves memory for unused maps.
		/// </summary>
		/// <returns></returns>
        public virtual MapDescriptor.Details getDetail()
        {
            // The first failure is discarded. MapAtlas.getMaps(7, sb) is then called and the load
            // retried once, and a second failure is rethrown as a RuntimeException carrying the
            // text that call collected in sb.
            if (Detail == null)
            {
                StringBuffer sb = new StringBuffer();
                try
                {
                    this.load(true, getFilePath());
                }
                catch (System.Exception e)
                {
                    try
                    {
                        MapAtlas.getMaps(7, sb);
                        this.load(true, getFilePath());
                    }
                    catch (System.Exception x)
                    {
                        throw new RuntimeException(StringTable.mMapLoadRuntimeErr + "\n" + x.getMessage() + " ( " + sb.ToString() + " )", x);
                    }
                }
            }
            return Detail;
        }

		public virtual String getPath() {
			if (mPath == null) {
				MapDescriptor.Details d = getDetail();			
				mPath = mMapPath + d.mMapPath;
				mPath = mPath.endsWith("/")?mPath:(mPath +"/");
			}
			return mPath;
		}


		public static MapDescriptorBase getMap(int map_rs_id) {
			// Takes element 0 of the result, so the call expects the id to match at least one
			// stored descriptor.
			return MapDescriptorBase.loadRS(1, map_rs_id)[0];
		}

		
		/// <summary>
		/// Converts pixels to tile indices by integer division; with 256-pixel tiles, (700, 300)
		/// becomes column 2, row 1.
		/// </summary>
		public virtual bool positionHasRelatedMap(int x, int y) {
			MapDescriptor.Details d = getDetail();
			MapDescriptor desc = getRelatedMap(d.toCol(x), d.toRow(y));
			return desc != null;
		}

		public virtual bool hasRelatedMaps() {
			return (mRelatedMaps != null) && mRelatedMaps.size()>0;
		}

		public virtual void clearRelatedMaps() {
			mRelatedMaps = null;
		}

		/// <summary>
		/// The first call creates the list. Later calls skip a map the list already contains, using
		/// Equals, which compares nickname and hash.
		/// </summary>
		public virtual void addRelatedMap(MapDescriptor rmap) {
			if (mRelatedMaps == null) {
				mRelatedMaps = new VectorNSWithCurrentIndex<MapDescriptor>();
				mRelatedMaps.addElement(rmap);
			} else {
				if (!mRelatedMaps.contains(rmap)) {
					mRelatedMaps.addElement(rmap);
				}
			}
		}

		/// <summary>
		/// Returns the first related map whose tile boxes contain the cell, loading each
		/// candidate's Detail along the way. Maps without version-9 boxes never match.
		/// </summary>
		public virtual MapDescriptor getRelatedMap(int col, int row) {
			if (mRelatedMaps != null) {
				int rsize = mRelatedMaps.size();
				for (int i = 0; i < rsize; i++) {
					MapDescriptor rmap = mRelatedMaps.elementAt(i);
					MapDescriptor.Details rd = rmap.getDetail();
					if (containsColRow(rd, col, row)) {
						return rmap;
					}
				}
			}
			return null;
		}		
		
		/// <summary>
		/// Returns the Factory between this map and another one, 
		/// only to calculate differences between maps with different reference section definitions
		/// </summary>
		/// <param name="to">Other map </param>
		/// <returns></returns>
		public virtual double getDiff(MapDescriptor to) {
			MapProjectionBase projF = this.getDetail().mMapProjection;
			MapProjectionBase projT = to.getDetail().mMapProjection;
			Coordinate from1km = projF.toCoordinate(0,0);
			Coordinate from2km = projF.toCoordinate(100,0);

			double diff = from1km.distance(from2km);
			
			from1km = projT.toCoordinate(0,0);
			from2km = projT.toCoordinate(100,0);
			double xdiff = from1km.distance(from2km);


			return diff/ xdiff;
		}
		public override Coordinate toCoordinate(int x, int y) {
			// Any failure, including a Detail load failure, is logged and turns into a null
			// result.
			try {
				return getDetail().mMapProjection.toCoordinate(x,y);
			} catch (System.Exception e) {
				e.printStackTrace();
				Log.logErrorNoUi("toCoordinate() x="+x+" y"+y+" "+getDetail().mMapName, e);
			}
			return null;
		}

		/// <summary>
		/// On failure a new two-element zero array is returned instead of null.
		/// </summary>
		public override int[] toXyPoint(Coordinate point) {
			try {
				return getDetail().mMapProjection.toXyPoint(point);
			} catch (System.Exception e) {
				Log.logErrorNoUi("toXyPoint() ", e);
				return new int[2];
			}
		}

		/// <summary>
		/// On failure a new zero array is returned, not the caller's xy array.
		/// </summary>
		public virtual int[] toXyPoint(Coordinate point, int[] xy) {
			try {
				return getDetail().mMapProjection.toXyPoint(point, xy);
			} catch (System.Exception e) {
				Log.logErrorNoUi("toXyPoint() ", e);
				return new int[2];
			}
		}
		/// <summary>
		/// On failure a new two-element zero array is returned.
		/// </summary>
		public virtual float[] toXyPointFloat(Coordinate point) {
			try {
				return getDetail().mMapProjection.toXyPointFloat(point);
			} catch (System.Exception e) {
				e.printStackTrace();
				Log.logErrorNoUi("toXyPoint() "+e);
				return new float[2];
			}
		}

		public override int hashCode() {
			// Width and height enter by XOR, so two maps with the same nickname and swapped width
			// and height get the same hash.
			return mMapNickName.hashCode() ^ mMapHeight ^ mMapWidth;
		}

		/// <summary>
		/// Routes the .NET hash to hashCode so .NET collections agree with Equals.
		/// </summary>
		public override int GetHashCode() {
			return this.hashCode();
		}

		public override bool Equals(Object desc) {
			// Equal only when nickname and hashCode both match, so same-named maps must also share
			// the XOR of width and height.
			return (desc is MapDescriptor) && ((MapDescriptor)desc).mMapNickName.Equals(this.mMapNickName) && this.hashCode() == desc.hashCode();
		}
		#endregion //Get/Set Methods		
		#region Methods
		public override void load(bool full, MyHashtable properties, String dbg_file_name) {
			// The base load runs first, so version and nickname are available to the checks below.
			base.load(full, properties, dbg_file_name);
			// errp prefixes every error message: the debug file name, or the nickname when no name
			// was given.
			String errp = dbg_file_name != null ? dbg_file_name : "";
			if (errp.Equals("") && mMapNickName != null) {
				errp = mMapNickName;
			}
			
			try {
				mMapWidth = properties.getIntThrow(MAP_WIDTH);
				mMapHeight = properties.getIntThrow(MAP_HEIGHT);
				
				// Builds one reference section from the width, the height and the three corner
				// coordinates.
				if (mVersion <= 2) {
					Coordinate rp0 = new Coordinate(properties.getThrow(REF_POINT_TOP_LEFT_LAT), properties.getThrow(REF_POINT_TOP_LEFT_LON));
					Coordinate rp1 = new Coordinate(properties.getThrow(REF_POINT_TOP_RIGHT_LAT), properties.getThrow(REF_POINT_TOP_RIGHT_LON));
					Coordinate rp2 = new Coordinate(properties.getThrow(REF_POINT_BOTTOM_RIGHT_LAT), properties.getThrow(REF_POINT_BOTTON_RIGHT_LON));
                    mReferenceSections = new ReferenceSection[] { new ReferenceSection(new int[]{0,mMapWidth,mMapWidth},new int[]{0,mMapHeight,mMapHeight},new Coordinate[]{rp0,rp1,rp2}) };
				} 
				// Section indices must be contiguous. If RefSection0, RefSection1 and RefSection3
				// exist, only two sections are read.
				if (mVersion >= 3) {
					Vector<object> sections = new Vector<object>();
					int rsIdx = 0;
					String section = null;
					while ((section = (String)properties.get("RefSection"+rsIdx)) != null) {
						sections.addElement(new ReferenceSection(section));
						rsIdx++;
					}
					mReferenceSections = new ReferenceSection[sections.size()];
					for (int i = 0; i < mReferenceSections.Length; i++) {
						mReferenceSections[i] = (ReferenceSection)sections.elementAt(i);
					}
					if (mReferenceSections.Length == 0) {
						// A plain System.Exception is not a RuntimeException, so this error is not
						// caught and re-prefixed by the handler below.
						throw new System.Exception("No Reference Section found!");
					}
				}
			} catch (RuntimeException e) {
				throw new System.Exception("MapDescriptor1(\""+errp+"\") "+e.getMessage());
			}

			// A light load stops here and leaves Detail untouched.
			if (!full) {
				return;
			}

			// An existing Detail is reused, so a repeated full load overwrites its fields in
			// place.
			if (Detail == null) {
				Detail = new MapDescriptor.Details();
			}
			try {
				Detail.mMapName = properties.getThrow(MAP_NAME).ToString();
				Detail.mMapPrefix = properties.getThrow(MAP_PREFIX).ToString();
				Detail.mMapPath = properties.getThrow(MAP_PATH).ToString();

				// Projections from version 4 are named by the Projection key, and a GeoProjection
				// also sets bit 16 of mType. Older manifests get the default projection built from
				// the reference sections alone.
				if (this.mVersion >= 4) {
					Detail.mMapProjection = MapProjectionBase.create(properties.getThrow(PROJECTION), mReferenceSections);
					if (Detail.mMapProjection is GeoProjection) {
						this.mType |= 16;
					}
				} else {
					Detail.mMapProjection = MapProjectionBase.create(null, mReferenceSections);
				}
				
				Detail.mTiledColumns = properties.getIntThrow(TILED_COL);
				Detail.mTiledRows = properties.getIntThrow(TILED_ROW);
				
				Detail.mTiledWidth = properties.getIntThrow(TILED_WIDTH);
				Detail.mTiledHeight = properties.getIntThrow(TILED_HEIGHT);
				// Delimiter, content key id and map version are optional and take getInt's default
				// when absent.
				Detail.mTiledDelimiter = properties.getInt(TILED_DELIMITER);

				Detail.mContentKeyId = properties.getInt(CONTENT_KEY_ID);
				Detail.mMapVersion = properties.getInt(MAP_VERSION);

				// An atlas of version 10 or more overrides the manifest. It copies the content id
				// only when longer than 10, the license id only when non-null, and all other
				// fields unconditionally. The descriptor's version becomes the atlas version,
				// which changes the version-9 check below and getPatchMode.
				if (this.mAtlas != null && this.mAtlas.mVersion >= 10) {
					if (this.mAtlas.mContentId != null && this.mAtlas.mContentId.mContentId != null && this.mAtlas.mContentId.mContentId.Length > 10) {
						Detail.mContentId = this.mAtlas.mContentId;
					}
					if (this.mAtlas.mLicenseId != null) {
						Detail.mLicenseId = this.mAtlas.mLicenseId;
					}
					Detail.mEncryptionMode = this.mAtlas.mEncryptionMode;
					Detail.mContentKeyId = this.mAtlas.mContentKeyId;
					Detail.mMapName = this.mAtlas.mMapName;
					Detail.mRemotekeynr = this.mAtlas.mRemotekeynr;
					Detail.mMapVersion = this.mAtlas.mMapVersion;
					Detail.mBoundingBox = this.mAtlas.mBoundingBox;
					this.mVersion = this.mAtlas.mVersion;
					if (this.isPackageMode()) {//specific for pk(2) file format
						this.mMapNickName = FormatPk2.createUniqueName(this.mAtlas, this.mMapNickName);
					}
				} else {
					// Versions 5 and above read the mode. Older manifests get HANDY_SPEC when a
					// content key is set; otherwise the mode stays 0, which is PATCH_LEGACY.
					if (this.mVersion >= 5) {
						Detail.mEncryptionMode = properties.getInt(ENCRYPTION_MODE_ID);
					} else {
						if (Detail.mContentKeyId != 0) {
							Detail.mEncryptionMode = ENCRYPTION_MODE_HANDY_SPEC;
						}
					}
					// Blank strings are skipped, so mContentId keeps its empty default and
					// mLicenseId stays null.
					if (this.mVersion >= 6) {
						String contentId = properties.getString(CONTENT_ID);
						if (contentId != null && contentId.trim().Length > 0) {
							Detail.mContentId = new ContentId(contentId);
						}
						String licenseId = properties.getString(LICENSE_ID);
						if (licenseId != null && licenseId.trim().Length > 0) {
							Detail.mLicenseId = StringHelper.hex2bytes(licenseId);
						}
						Detail.mRemotekeynr = properties.getInt(REMOTEKEY_NR);
					}
				}

				// Only exactly version 9 has tile boxes. For any other version the arrays stay
				// null, so containsColRow is false and containsXY depends only on the map size.
				if (this.mVersion == 9) {
					int count = properties.getInt(TILED_BBOXES_COUNT);
					Detail.mTiledColumnsStart = new int[count];
					Detail.mTiledRowsStart = new int[count];
					Detail.mTiledColumnsEnd = new int[count];
					Detail.mTiledRowsEnd = new int[count];
					for (int i = 0; i < count; i++) {
						Detail.mTiledColumnsStart[i] = properties.getIntThrow(TILED_COL_START+"_"+i);
						Detail.mTiledRowsStart[i] = properties.getIntThrow(TILED_ROW_START+"_"+i);
						Detail.mTiledColumnsEnd[i] = properties.getIntThrow(TILED_COL_END+"_"+i);
						Detail.mTiledRowsEnd[i] = properties.getIntThrow(TILED_ROW_END+"_"+i);
					}
				}
				
				Detail.mVirtual = properties.getBool(MAP_VIRTUAL);
				// Meters per pixel come from the GeoProjection cell size. Otherwise the distance
				// from pixel (0,0) to (0,mMapWidth) is divided by mMapWidth; for example, 5000 m
				// over 2000 px gives 2.5.
				if (Detail.mMapProjection is GeoProjection) {
					Detail.mPixelMeterFactor = ((GeoProjection)Detail.mMapProjection).mCelSize;
				} else {
					Coordinate c0 = Detail.mMapProjection.toCoordinate(0, 0);
					Coordinate c1 = Detail.mMapProjection.toCoordinate(0, mMapWidth);
					double m = c0.distance(c1);
					Detail.mPixelMeterFactor = m / mMapWidth;
				}
				
				// The tile info is created last and receives this descriptor, so it sees every
				// Detail field set above.
				Detail.mMapTileInfo = MapTileInfoBase.create(this, properties.getString(TILE_INFO));
			} catch (RuntimeException e) {
				throw new System.Exception("MapDescriptor2(\""+errp+"\") "+e.getMessage());
			}
		}

		/// <summary>
		/// Only non-geographic projections qualify, and sizes are truncated to whole kilometres.
		/// 12345 m by 8700 m gives "12x8km". Any side under 1 km, or any exception, gives null.
		/// </summary>
		public virtual String getKmStr() {
			MapProjectionBase proj = getDetail().mMapProjection;
			if (!(proj is GeoProjection) && proj != null) {
				try {
					Coordinate c0 = proj.toCoordinate(0, 0);
					Coordinate c1 = proj.toCoordinate(0, this.mMapWidth);
					Coordinate c2 = proj.toCoordinate(this.mMapHeight, 0);
					int sizeXKm = (int)(c0.distance(c1) / 1000);
					int sizeYKm = (int)(c0.distance(c2) / 1000);
					if (sizeXKm == 0 || sizeYKm == 0) {
						return null;
					}
					return ""+sizeXKm+"x"+sizeYKm+"km";
				} catch (System.Exception x) {
				}
			}
			return null;
		}

		public virtual String getMapIconName() {
			return "map.svg";
		}

		/// <summary>
		/// Without a map path, the bare manifest name is returned.
		/// </summary>
		public override String getFilePath() {
			if (mMapPath != null) {
				return StringHelper.combinePath(mMapPath, MAP_MANIFEST);
			} else {
				return MAP_MANIFEST;
			}
		}

		public override void load(bool full, FileConnection fc) {
			base.load(full, fc);
			// The base load runs before the map path is set from the connection.
			setMapPath("file://"+fc.getPath());
		}

		public override MyHashtable toProperties(MyHashtable hashtable, bool full) {
            // Versions 2 and lower are raised to 3 on this object, because sections are written as
            // RefSection keys, which only version 3 and later read.
            if (this.mVersion <= 2)
            {
                this.mVersion = 3;
            }
			MyHashtable properties = base.toProperties(hashtable, full);
			KeyAndValue.toProperties(properties, new KeyAndValue(MAP_WIDTH,mMapWidth), 
									 new KeyAndValue(MAP_HEIGHT, mMapHeight));
			if (mReferenceSections != null) {
				for (int i = 0; i < mReferenceSections.Length; i++) {
					KeyAndValue.toProperties(properties, new KeyAndValue("RefSection"+i, mReferenceSections[i].ToString()));
				}
			}

			// A full write adds only name, prefix and tiling keys. MapPath, projection, encryption
			// and tile info are not written.
			if (full) {
				MapDescriptor.Details d = getDetail();
				KeyAndValue.toProperties(properties, new KeyAndValue(MAP_NAME, d.mMapName),
											new KeyAndValue(MAP_PREFIX, d.mMapPrefix),
											
											new KeyAndValue(TILED_COL, d.mTiledColumns),
											new KeyAndValue(TILED_ROW, d.mTiledRows),
											
											new KeyAndValue(TILED_WIDTH, d.mTiledWidth),
											new KeyAndValue(TILED_HEIGHT, d.mTiledHeight));
			}
			return properties;
		}

		#endregion //Methods
		#region Static / Load
		/// <summary>
		/// Entries with no matching format are skipped silently. A failing entry is logged, its
		/// message is appended after a blank line to error_string when given, and the loop
		/// continues.
		/// </summary>
		public static void reload(String root, StringBuffer error_string, VectorNS<MapDescriptor> retMapDescriptors, VectorNS<MapAtlas> retAtlanten) {
			FileList mapIdx = new FileList(3, new String[] { root });
			
			for (int i = 0;i < mapIdx.getFileCount(); i++) {
				FileList.FileListEntry e = mapIdx.getFile(i);
				AFormat pkFormat = AFormat.findFormat(e.getUrl());
				if (pkFormat != null) {
					try {
						LoadResult r = pkFormat.load(e.getUrl());
						if (r.getMapDescriptors() != null) {
							retMapDescriptors.addAll(r.getMapDescriptors());
						}
						if (retAtlanten != null && r.getMapAtlas() != null) {
							retAtlanten.add(r.getMapAtlas());
						}
					} catch (System.Exception x) {
						if (error_string != null) {
							error_string.append("\n\n");
							error_string.append(x.getMessage());
						}
						Log.logErrorNoUi("Loading mapdescriptors failed! "+x.getMessage()+"'", x);
					}
				}
			}
		}
		
		public static bool isLogicalPath(String path) {
			return path.indexOf(':', 5) > 0;
		}

		/// <summary>
		/// Scans the given root, then the "maps/" folder under every file-system root's app and ape
		/// paths. A folder is skipped when it equals root or differs from it in being logical. A
		/// failing file-system root is printed and skipped.
		/// </summary>
		public static MapDescriptorBase[] reload(String root, StringBuffer error_string, VectorNS<MapAtlas> atlanten) {
			VectorNS<MapDescriptor> vres = new VectorNS<MapDescriptor>();
			MapDescriptor.reload(root, error_string, vres,atlanten);
			bool isLogicalPath = MapDescriptor.isLogicalPath(root);
			DirectoryItem[] systemRoots = DirectoryManager.getFileSystemRoots(true);
			for (int i = 0;i < systemRoots.Length; i++) {
				try 
				{
					if (systemRoots[i].mAppPath != null) {
						String newRoot = StringHelper.ensureSlashAtTheEnd(systemRoots[i].mAppPath)+"maps/";
						if (!newRoot.Equals(root) && isLogicalPath == MapDescriptor.isLogicalPath(newRoot)) {
							MapDescriptor.reload(newRoot, error_string, vres,atlanten);
						}
					}
					if (systemRoots[i].mApePath != null) {
						String newRoot = StringHelper.ensureSlashAtTheEnd(systemRoots[i].mApePath)+"maps/";
						if (!newRoot.Equals(root) && isLogicalPath == MapDescriptor.isLogicalPath(newRoot)) {
							MapDescriptor.reload(newRoot, error_string, vres,atlanten);
						}
					}
				} catch (System.Exception e) {
					Log.println("E = "+e.ToString());
				}
			}

			return vres.toArray<MapDescriptorBase>(new MapDescriptorBase[vres.size()]);
		}

		public static MapDescriptorBase[] load()
        {
			return MapDescriptorBase.loadRS(1);
		}

		#endregion //Static / Load

		#region IMapDescriptor Members

		/// <summary>
		/// Returns itself as the descriptor, satisfying the interface.
		/// </summary>
		public override MapDescriptor getMapDescriptor() {
			return this;
		}

		/// <summary>
		/// Returns 0 (open), 1 (error) or 2 (license lookup failed or missing). Only PROF maps with
		/// a remote key outside 0, 2 and 3 reach the content-key check. There a zero key id passes,
		/// and otherwise the device key id must equal the map's.
		/// </summary>
		public override int canOpen(StringBuffer ret_info) {
			const int OK = 0;
			const int ERROR = 1;
			const int REMOTE_ERROR = 2;
			
			MapDescriptor.Details d = getDetail();
			int res = ERROR;
			if (d.mEncryptionMode == MapDescriptor.ENCRYPTION_MODE_LICENSE) {
				try {
					if (LicenseManager.me().findLicense(d.mContentId.mContentId) == null) {
						return REMOTE_ERROR;
					}
				} catch (System.Exception e) {
					return REMOTE_ERROR;
				}
				res = OK;
			} else if (d.mEncryptionMode == MapDescriptor.ENCRYPTION_MODE_PROF) {
				if (d.mRemotekeynr != 1 && 0 <= d.mRemotekeynr && d.mRemotekeynr <= 3) {
					res = OK;
				} else {
					Log.logErrorNoUi("EncryptionMode: ENCRYPTION_MODE_PROF with remotekeynr not \"0,2,3\" ist not implemented yet! "+d.mRemotekeynr);
				}
			} else {
				res = OK;
			}
			if (res == OK) {
				return res;
			}

			if (d.mContentKeyId == 0) {
				return OK;
			}
			KeyCreator.KeyPair contentPair = null;
			try {
				contentPair = ApplicationKey.getApplicationKey().createContentKey(null, d.mRemotekeynr);
			} catch (System.Exception e) {
				Log.logErrorNoUi("Could not create ContentKey!");
				if (ret_info != null) {
					ret_info.append(StringTable.mError_0118);
				}
				return ERROR;
			}
			if (contentPair.KeyId != d.mContentKeyId) {
				Log.logErrorNoUi("ContentkeyId (device): "+contentPair.KeyId);
				Log.logErrorNoUi("mContentKeyId(device): "+d.mContentKeyId);
				if (ret_info != null) {
					ret_info.append(StringTable.mError_0117);
				}
				return ERROR;
			}
			return OK;
		}

		/// <summary>
		/// The pixel must lie strictly inside the map, so row and column 0 are rejected; for
		/// example (0,5) gives null.
		/// </summary>
		public override int[] containsPosition(Coordinate pos) {
			int[] ids = null;
			MapDescriptor.Details d = getDetail();
			try {
				ids = d.mMapProjection.toXyPoint(pos);

				if (ids != null) {
					if (ids[0] > 0 && ids[1] > 0 && mMapWidth > ids[0] && mMapHeight > ids[1]) {
						return ids;
					}
				}
			} catch (System.Exception e) {
				e.printStackTrace();
				Log.logErrorNoUi("toXyPoint() "+e);
			}
			return null;
		}

		/// <summary>
		/// Only reference points 0 and 2 of each section are tested. With no sections, every
		/// location counts as contained.
		/// </summary>
		public virtual bool contains3DLocation(Coordinate location) {
			bool ret;
			if (mReferenceSections != null && mReferenceSections.Length >= 1) {
				ret = false;
				for (int i = 0; i < mReferenceSections.Length; i++) {
					ReferenceSection rs = mReferenceSections[i];
					if (location.contains(rs.mRefPoints[0].mWorldCoordinate, rs.mRefPoints[2].mWorldCoordinate)) {
						ret = true;
						break;
					}
				}
			} else {
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Like contains3DLocation, but passes points 0, 1 and 2 of each section.
		/// </summary>
		public override bool containsLocation(Coordinate location) {
			bool ret;
			if (mReferenceSections != null && mReferenceSections.Length >= 1) {
				ret = false;
				for (int i = 0; i < mReferenceSections.Length; i++) {
					ReferenceSection rs = mReferenceSections[i];
					if (location.contains(rs.mRefPoints[0].mWorldCoordinate, rs.mRefPoints[1].mWorldCoordinate, rs.mRefPoints[2].mWorldCoordinate)) {
						ret = true;
						break;
					}
				}
			} else {
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// Above 32 entries only every 32nd is tested, plus the last. For 100 entries, indices 0,
		/// 32, 64, 96 and 99 are tested. An empty list gives false.
		/// </summary>
		public virtual bool containsLocation<T>(VectorNS<T> locations) where T : Coordinate {
			int size = locations.size();
			int inc = 1;
			if (size > 32) {
				inc = 32;
			}
			object[] data = locations.getAllElements();
			for (int i = 0; i < size; i += inc) {
				if (this.containsLocation((Coordinate)data[i])) {
					return true;
				}
			}
			return size > 0 && this.containsLocation(locations.elementAt(size-1));
		}

		/// <summary>
		/// A null d means this map's own Detail. Bounds are inclusive: for a box with columns 2–5
		/// and rows 0–3, (5,3) is true and (6,3) is false.
		/// </summary>
		public virtual bool containsColRow(MapDescriptor.Details d, int col, int row) {
			d = d == null?getDetail():d;
			if (d.mTiledColumnsStart != null) {
				for (int i = 0; i < d.mTiledColumnsStart.Length; i++) {
					if (d.mTiledColumnsStart[i] <= col) {
						if (d.mTiledRowsStart[i] <= row) {
							if (d.mTiledColumnsEnd[i] >= col) {
								if (d.mTiledRowsEnd[i] >= row) {
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Without tile boxes, any x and y below the map size count as contained.
		/// </summary>
		public virtual bool containsXY(int x, int y) {
			if (x < mMapWidth && y < mMapHeight) {
				MapDescriptor.Details d = getDetail();
				if (d.mTiledColumnsStart != null) {
					return containsColRow(d, d.toCol(x), d.toRow(y));
				} else {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses points 0 and 2 of the first section. Longitude is their midpoint; latitude is the
		/// arcsine of the mean of their sines. For 40° and 50° the mean of 0.6428 and 0.7660 gives
		/// about 44.78°. Because of abs, the latitude is never negative.
		/// </summary>
		public virtual Coordinate getEstimatedCenterMercator() {
			if (mReferenceSections != null && mReferenceSections.Length >= 1) {
				ReferenceSection rs = mReferenceSections[0];
				if (rs.mRefPoints.Length != 0) {
					Coordinate c1 = rs.mRefPoints[0].mWorldCoordinate;
					Coordinate c2 = rs.mRefPoints[2].mWorldCoordinate;
					double lat1y = c1.getLatitude();
					double lat2y = c2.getLatitude();
					double lon1 = c1.getLongitude();
					double lon2 = c2.getLongitude();
					double lon_3 = lon1 + (lon2 - lon1) * 0.5d;
					double yMin = MathJava.sin(MathJava.toRadians(lat1y));
					double yMax = MathJava.sin(MathJava.toRadians(lat2y));
					return new Coordinate(MathJava.toDegrees(MathJava.asin(MathJava.abs(yMax + (yMin - yMax) * 0.5))), lon_3, 0f);
				}
			}
			return null;
		}

		/// <summary>
		/// returns the x,y of the center of the whole atlas or map.
		/// </summary>
		/// <returns></returns>
		public virtual int[] getCenterXY() {
			// With tile boxes, takes the middle tile of the first box and returns that tile's
			// top-left pixel. Columns 2–7 give (7−2)/2+2 = 4, so x = 4·mTiledWidth. Otherwise
			// returns half the map size.
			MapDescriptor.Details d = this.getDetail();
			if (d.mTiledColumnsStart != null && d.mTiledColumnsStart.Length > 0) {
				int col = (d.mTiledColumnsEnd[0] - d.mTiledColumnsStart[0]) / 2 + d.mTiledColumnsStart[0];
				int row = (d.mTiledRowsEnd[0] - d.mTiledRowsStart[0]) / 2 + d.mTiledRowsStart[0];
				return new int[] {d.mTiledWidth * col, d.mTiledHeight * row };
			}
			return new int[] { mMapWidth / 2, mMapHeight / 2 };
		}

		public virtual ContentId getContentId() {
			return getDetail().mContentId;
		}

		public virtual bool isOsmMap() {
			return this.getDetail().mMapTileInfo is MapTileInfoOsm;
		}

		/// <summary>
		/// True only for a non-empty content id that is not the free online maps id.
		/// </summary>
		public virtual bool isContentIdMap() {
			if (!this.getContentId().isEmpty()) {
				if (ILicenseManagerImpl.ContentIdFreeOnlineMaps.Equals(this.getContentId())) {
					return false;
				}
				return true;
			}
			return false;
		}

		public virtual bool requiresApemapPro(java.lang.StringBuilder availableRelatedMaps) {
			// Whitelisted maps and online atlases return false; every other map returns true.
			if (isWhiteListedMap(this)) {
				return false;
			}
			if (mAtlas.isOnlineMap()) {
				return false;
			}
			return true;
		}

		/**Some maps are kept as whitelist.
		 * 
		 * @param md
		 * @return
		 */
		public virtual bool isWhiteListedMap(MapDescriptor md) {
			// Checks both the atlas's related-map name and its own name; a missing descriptor or
			// atlas is never whitelisted.
			if (md == null) {
				return false;
			}
			if (md.mAtlas == null) {
				return false;
			}
			return isWhiteListedMap(md.mAtlas.mRelatedMapName) || isWhiteListedMap(md.mAtlas.mMapName);
		}

		public static bool isWhiteListedMap(String relatedMapName) {
			// Case-insensitive comparison with a single fixed name; a null argument gives false.
			return "Wanderreitkarte".equalsIgnoreCase(relatedMapName);
		}

		public virtual bool isOsmHd() {
			return this.getDetail().mMapProjection is OsmProjection && ((OsmProjection)this.getDetail().mMapProjection).isHd();
		}

		/// <summary>
		/// Returns -1 when the tile info is not OSM; getRemoteUrlWithKey passes this on to
		/// applyKey.
		/// </summary>
		public virtual int getOsmZoomLevel() {
			if (isOsmMap()) {
				return ((MapTileInfoOsm)this.getDetail().mMapTileInfo).getOsmZoomlevel();
			}
			return -1;
		}
				
		/// <summary>
		/// Only HANDY_SPEC, LICENSE and PROF get a context, and only PROF carries its remote key
		/// number; every other mode returns null.
		/// </summary>
		public virtual SealDecryptStream.DecryptStreamContext newDecryptStreamContext() {
			MapDescriptor.Details d = getDetail();
			switch (d.mEncryptionMode) {
				case ENCRYPTION_MODE_PATCH_LEGACY: {
					return null;
				} 
				case ENCRYPTION_MODE_HANDY_SPEC: {
					return new SealDecryptStream.DecryptStreamContext(ENCRYPTION_MODE_HANDY_SPEC, d.mContentId.mContentId, d.mContentKeyId, 0);
				}
				case ENCRYPTION_MODE_LICENSE: {
					return new SealDecryptStream.DecryptStreamContext(ENCRYPTION_MODE_LICENSE, d.mContentId.mContentId, d.mContentKeyId, 0);
				}
				case ENCRYPTION_MODE_PROF: {
					return new SealDecryptStream.DecryptStreamContext(ENCRYPTION_MODE_PROF, d.mContentId.mContentId, d.mContentKeyId, d.mRemotekeynr);
				}
				case ENCRYPTION_MODE_PATCH: {
					return null;
				} 
				case ENCRYPTION_MODE_NO_PATCH: {
					return null;

				} default: {
						return null;
					} 
					 
			}
		}

		/// <summary>
		/// Both patch modes wrap a PatchInputStream using getPatchMode, and the three sealed modes
		/// build a SealDecryptStream sharing the given context. NO_PATCH and unknown modes return
		/// null.
		/// </summary>
		public virtual FileInputStream getDecryptStream(SealDecryptStream.DecryptStreamContext context) {
			MapDescriptor ret_mapd = this;
			MapDescriptor.Details d = ret_mapd.getDetail();
			switch (d.mEncryptionMode) {
				case ENCRYPTION_MODE_PATCH_LEGACY: {
					return new PatchInputStream(ret_mapd.getPatchMode());
				} 
				case ENCRYPTION_MODE_HANDY_SPEC: {
					return new SealDecryptStream(ENCRYPTION_MODE_HANDY_SPEC, d.mContentId.mContentId, d.mContentKeyId, 0, context);
				}
				case ENCRYPTION_MODE_LICENSE: {
					return new SealDecryptStream(ENCRYPTION_MODE_LICENSE, d.mContentId.mContentId, d.mContentKeyId, 0, context);
				}
				case ENCRYPTION_MODE_PROF: {
					return new SealDecryptStream(ENCRYPTION_MODE_PROF, d.mContentId.mContentId, d.mContentKeyId, d.mRemotekeynr, context);
				}
				case ENCRYPTION_MODE_PATCH: {
					return new PatchInputStream(ret_mapd.getPatchMode());
				} 
				case ENCRYPTION_MODE_NO_PATCH: {
					return null;

				} default: {
						return null;
					}
			}
		}

		public virtual bool shouldDisableDemoMode() {
			return mAtlas != null && mAtlas.shouldDisableDemoMode();
		}

		public virtual bool shouldBlockOverviewMapLevels() {
			// False when no atlas is attached.
			bool ret = (mAtlas != null) && mAtlas.shouldBlockOverviewMapLevels();
			return ret;
		}

		/// <summary>
		/// A matching name prefix allows 3D without consulting the atlas; otherwise the atlas
		/// decides. No atlas means false.
		/// </summary>
		public virtual bool is3dAllowed() {
			if (mAtlas != null) {
				String atlasName = mAtlas.getName();
				if (atlasName.startsWith(KompasPraefix) ||
						atlasName.startsWith(AustriaPraefix) ||
						atlasName.startsWith(GermanyPraefix) ||
						atlasName.startsWith(OpenStreetMapPraefix) ||
						atlasName.startsWith(OpenCycleMapPraefix) ||
						atlasName.startsWith(GoogleMapsPraefix))
				{
					return true;
				}
				return mAtlas.is3dAllowed();
			}
			return false;
		}

		public virtual double getPixel2MeterFactor() {
			return getDetail().mPixelMeterFactor;
		}

		/// <summary>
		/// The descriptor itself serves as the projection state.
		/// </summary>
		public override Object getProjectionState() {
			return this;
		}
		#endregion

		#region Klasse(n)
        /// <summary>
        /// The per-map data that getDetail loads on demand, so unused maps hold only the light
        /// layer.
        /// </summary>
        public class Details : ObjectJava
        {
            public String mMapName;
            public String mMapPrefix;
            public String mMapPath;

            public int mTiledColumns;
            public int mTiledRows;

            public int mTiledWidth;
            public int mTiledHeight;
            public int mTiledDelimiter;
            /// <summary>
            /// 0 <==> NO_KEY !!
            /// </summary>
            public int mContentKeyId;
            /// <summary>
            /// Default 0 is ENCRYPTION_MODE_PATCH_LEGACY; load sets it from the manifest or the
            /// atlas.
            /// </summary>
            public int mEncryptionMode;
            public ContentId mContentId;

            public byte[] mLicenseId;
            public int mRemotekeynr;

            /// <summary>
            /// Defaults to 1.0 in initMembers; load does not set it.
            /// </summary>
            public float mXCal;
            public float mYCal;

            public int mMapVersion = 0;


            public MapProjectionBase mMapProjection = null;
            public MapTileInfoBase mMapTileInfo = null;

            /// <summary>
            /// Parallel arrays with one entry per tile box, all of the same length. They are filled
            /// only for version-9 manifests and stay null otherwise.
            /// </summary>
            public int[] mTiledColumnsStart;
            public int[] mTiledRowsStart;
            public int[] mTiledColumnsEnd;
            public int[] mTiledRowsEnd;

            public bool mVirtual;

            public BoundingBox mBoundingBox;
            /// <summary>
            /// Meters per pixel, computed by load from the projection.
            /// </summary>
            public double mPixelMeterFactor;

            #region methods

            private void initMembers()
            {
                // An empty ContentId built from null bytes, so mContentId is non-null even before
                // load.
                this.mContentId = new ContentId((byte[])null);
                mXCal = 1.0f;
                mYCal = 1.0f;
                mMapVersion = 0;
            }

            /// <summary>
            /// Integer division, so x = 700 with 256-pixel tiles is column 2; a zero tile width
            /// throws DivideByZeroException.
            /// </summary>
            public virtual int toCol(int x)
            {
                return x / this.mTiledWidth;
            }

            public virtual int toRow(int y)
            {
                return y / this.mTiledHeight;
            }

            public virtual String getImageNameFromXY(String path, int x, int y, bool addExt)
            {
                return getImageName(path, x / this.mTiledWidth, y / this.mTiledHeight, addExt);
            }

            public virtual String getImageName(int col, int row)
            {
                return getImageName(null, col, row, true);
            }

            public virtual String getImageName(int col, int row, bool addExt)
            {
                return getImageName(null, col, row, addExt);
            }

            public virtual String getImageName(String path, int col, int row)
            {
                return getImageName(path, col, row, true);
            }

            /// <summary>
            /// A null path is passed unchanged. Otherwise a properties pk file is removed when
            /// NetContentLoader returns a shortened path.
            /// </summary>
            public virtual String getImageName(String path, int col, int row, bool addExt)
            {
                if (path != null)
                {
                    String withoutPropertiesPkFile = NetContentLoader.requestRemovePropertiesPkFileFromPath(path);
                    if (withoutPropertiesPkFile != null)
                    {
                        path = withoutPropertiesPkFile;
                    }
                }
                return this.mMapTileInfo.getImageName(path, col, row, addExt);
            }

            public virtual String getImageRemoteUrl(int col, int row)
            {
                // Only values above the tile counts are rejected, so a column equal to
                // mTiledColumns and negative indices still reach the tile info.
                if (col > this.mTiledColumns || row > this.mTiledRows)
                {
                    return null;
                }

                return this.mMapTileInfo.getImageUrl(col, row);
            }

            #endregion //methods

            public Details()
            {
                initMembers();
            }
        }

		#endregion
	}
}
