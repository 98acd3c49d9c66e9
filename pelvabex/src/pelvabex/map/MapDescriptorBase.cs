/*
 * Describes one map or atlas for the rest of the program and stores these descriptions in record
 * stores. load reads the core values from a properties table without opening the map itself, and
 * keeps the per-map settings (mInits) in PropertyManagerMe under the map's nick name. The static
 * loadRS, saveRS and create methods move descriptor arrays in and out of the record store named
 * for each type. The instance saveRS uses mRsId to decide between updating an existing record and
 * adding a new one. Subclasses supply the projection, containment and file-path logic.
 */
using System;
using pelvabex.util;
using pelvabex.io;
using pelvabex.location;
using StringTable = pelvabex.lang.StringTable;
using java.lang;
using java.util;
using java.net;
using java.io;
using javax.microedition.rms;
namespace pelvabex.map {
	public abstract class MapDescriptorBase : LoadableObject, IMinimalMapProjection {
		public const string MAP_MANIFEST = "map.mf";
		public const string ATLAS_MANIFEST = "atlas.mf";
		
		
		/// <summary>
		/// Result codes for canOpen.
		/// </summary>
		public const int OPEN_OK = 0;
		public const int OPEN_FAILED = 1;
		public const int OPEN_NO_LICENSE = 2;
		public const int OPEN_EXPIRED = 3;
		
		/// <summary>
		/// Type bits that can be combined with OR. is3dMap and isNetMap test single bits of mType.
		/// </summary>
		public const int TYPE_MAP = 0x01;
		public const int TYPE_ATLAS = 0x02;
		public const int TYPE_NET = 0x04;
		public const int TYPE_LIC = 0x08;
		public const int TYPE_3D = 0x10;
		
		/// <summary>
		/// Combined types: TYPE_NET_MAP is 0x04 | 0x01 = 0x05 and TYPE_NET_LIC_ATLAS is 0x04 | 0x08
		/// | 0x02 = 0x0E.
		/// </summary>
		public const int TYPE_NET_MAP = TYPE_NET | TYPE_MAP;
		public const int TYPE_NET_ATLAS = TYPE_NET | TYPE_ATLAS;
		public const int TYPE_NET_LIC_MAP = TYPE_NET | TYPE_LIC | TYPE_MAP;
		public const int TYPE_NET_LIC_ATLAS = TYPE_NET | TYPE_LIC | TYPE_ATLAS;
		
		/// <summary>
		/// Record store names that getRecordStoreName returns for the plain TYPE_ATLAS and TYPE_MAP
		/// values.
		/// </summary>
		public const string REC_STORE_NAME_ATLAS = "GPS_ATLAS";
		public const string REC_STORE_NAME_MAP = "GPS_MAPS";
		
		
		public const string VERSION = "Version";
		public const string MAP_TYPE = "Type";
		public const string MAP_NICK_NAME = "MapNickName";
		public const string MAP_ICON = "MapIcon";
		public const string MAP_PRE_SCALE = "MapBigScale";
		
		public const string RELATED_MAP_NAME = "MapRelatedName";
		public const string MAP_INFO = "MapInfo";
		
		public int mVersion;
		public int mType;
		public string mMapNickName;
		public string mMapIconName;
		public string mRelatedMapName;
		public string mMapInfo;
		
		
		public Vector<string> mRelatedMapNames;
		/// <summary>
		/// Record id in the type's record store. It starts at -1, which saveRS reads as "not stored
		/// yet", and is replaced by the id that addRecord returns.
		/// </summary>
		public int mRsId;
		public int mUsageCount;
		
		public Coordinate mMatchedPosition;
		public ParameterHash mInits;
		
		public abstract object getProjectionState();
		
		////////////////////////////////////////////////////////////
		// IMinimalMapProjection
		////////////////////////////////////////////////////////////
		
		
		public abstract int[] toXyPoint(Coordinate point);
		public abstract Coordinate toCoordinate(int x, int y);
		
		
		public abstract string getFilePath();
		public abstract MapDescriptor getMapDescriptor();
		
		public abstract int canOpen(StringBuffer ret_info); // returns OPEN_OK or OPEN...
		
		
		public abstract int[] containsPosition(Coordinate pos);
		public abstract bool containsLocation(Coordinate location);
		
		private void  initMembers() {
			mType = TYPE_MAP;
			mMapInfo = "";
			mRsId = - 1;
			mUsageCount = 0;
		}
		
		public MapDescriptorBase(int type):base() {
			initMembers();
			// The constructor's type replaces the TYPE_MAP default, and load can replace it again
			// from the Type property.
			mType = type;
		}
		
		public override string getName() {
			return mMapNickName;
		}
		
		public virtual IMapLayerImpl.EMapType getDefaultMapLayerType() {
			return IMapLayerImpl.EMapType.MAP_TYPE_2D;
		}
		
		public virtual void transferValues(MapDescriptorBase md) {
			base.transferValues(md);
			mVersion = md.mVersion;
			mType = md.mType;
			mMapNickName = md.mMapNickName;
			mMapIconName = md.mMapIconName;
			mMapInfo = md.mMapInfo;
			mInits = md.mInits;
		}
		
		/// <summary>
		/// Returns mMapPath with the properties part removed when NetContentLoader gives a stripped
		/// path, and otherwise returns mMapPath unchanged.
		/// </summary>
		public virtual string getMapPath(bool includePkFile) {
			string mp = mMapPath;
			string strippedProperty = NetContentLoader.requestRemovePropertiesPkFileFromPath(mp);
			if (strippedProperty != null)
				return strippedProperty;
			else
				return mp;
		}
		
		//---------------------------------------------------------------------
		// IEntry Methoden
		//---------------------------------------------------------------------
		
		
		public override void load(bool full, MyHashtable properties, string dbg_file_name) {
			base.load(full, properties, dbg_file_name);
			string dbn = dbg_file_name != null?dbg_file_name:"";
			try {
				// wir lesen erstmal nur die Core-Map informationen, die man bekommt ohne
				// die Map selbst aufzuschlagen. Das ist sehr wichtig um nicht bereits alle
				// Maps im Programm zu öffnen.
				
				mVersion = properties.getIntThrow(VERSION);
				// Version and MapNickName are required and throw when missing, while the icon may
				// be null.
				mMapNickName = properties.getThrow(MAP_NICK_NAME).ToString();
				mMapIconName = (string) properties.get(MAP_ICON);
				// Only atlases with version 9 or higher read the related map name and the info
				// text, so mMapInfo keeps its "" default in all other cases.
				if (mVersion >= 9)
                {
                    if(this is MapAtlas)
                    {
                        mRelatedMapName = (string)properties.get(RELATED_MAP_NAME);
                        mMapInfo = properties.getString(MAP_INFO);
                    }
                        
                }
					
					
				
				// A stored Type property overrides the type given to the constructor.
				if (properties.containsKey(MAP_TYPE))
					mType = properties.getIntThrow(MAP_TYPE);
				
				// When no debug file name is given, the nick name names the map in the error
				// message below.
				if (dbn.Equals(""))
					dbn = mMapNickName;
				
				// Per-map settings are kept under getName(), which is the nick name, so two maps
				// with the same nick name share one entry.
				string pm = PropertyManagerMe.getInstance().getProperty(getName());
				if (pm != null) {
					if (pm.StartsWith("true") || pm.StartsWith("false")) {
						// Old Style, kill it
						PropertyManagerMe.getInstance().setProperty(getName(), "");
					}
				}
				
				// The ParameterHash is built from the stored string and holds values such as
				// MapBigScale.
				mInits = new ParameterHash(pm);
			} catch (RuntimeException e) {
				// Runtime failures are rethrown with the map name added, e.g.
				// MapDescriptor("alps") followed by the original message.
				throw new System.Exception("MapDescriptor(\"" + dbn + "\") " + e.getMessage());
			}
		}
		
		public override string ToString(bool full) {
			string pro = base.ToString(full);
			StringBuffer sb = new StringBuffer(512);
			sb.append(pro);
			sb.append(VERSION);
			sb.append("=");
			sb.append(mVersion);
			sb.append("\n");
			sb.append(MAP_TYPE);
			sb.append("=");
			sb.append(mType);
			sb.append("\n");
			sb.append(MAP_NICK_NAME);
			sb.append("=");
			sb.append(mMapNickName);
			sb.append("\n");

            sb.append(RELATED_MAP_NAME);
            sb.append("=");
            sb.append(mRelatedMapName);
            sb.append("\n");
            sb.append(MAP_INFO);
            sb.append("=");
            sb.append(mMapInfo);
			if (mMapIconName != null)
				sb.append("\n");
			
			sb.append(MAP_ICON);
			sb.append("=");
			sb.append(mMapIconName);
			return sb.ToString();
		}
			
		
		/// <summary>
		/// The new value is written to the property store at once, so it survives without a
		/// separate save.
		/// </summary>
		public virtual void setPreScale(int s) {
			mInits.put(MAP_PRE_SCALE, StringJava.valueOf(s));
			this.updateProperty();
		}
		public virtual int getPreScale() {
			return mInits.getInt(MAP_PRE_SCALE);
		}
		
		/// <summary>
		/// Serialises mInits and stores it under the map name. Failures are dropped, and nothing is
		/// written while mInits is null.
		/// </summary>
		public virtual void  updateProperty() {
			try {
				if (mInits != null) {
					string pm = mInits.ToString();
					PropertyManagerMe.getInstance().setProperty(getName(), pm);
				}
			} catch (System.Exception e) {
			}
		}
		
		public virtual string getSizeKm() {
			return null;
		}
		public virtual string getMapDescription(bool withSizeInfo) {
			return null;
		}
		public virtual string getMapName() {
			return null;
		}
		
		/// <summary>
		/// Casts each element in order, so an element of another type throws InvalidCastException.
		/// </summary>
		public static MapDescriptorBase[] convert(Vector<object> ds) {
			MapDescriptorBase[] _descs = new MapDescriptorBase[ds.size()];
			for (int i = 0, n = ds.size(); i < n; i++) {
				object o = ds.elementAt(i);
				_descs[i] = (MapDescriptorBase) o;
			}
			return _descs;
		}
		
		public static MapDescriptorBase[] convert(VectorNS ds) {
			MapDescriptorBase[] _descs = new MapDescriptorBase[ds.size()];
			for (int i = 0; i < ds.size(); i++) {
				object o = ds.elementAt(i);
				_descs[i] = (MapDescriptorBase) o;
			}
			return _descs;
		}
		
		public static MapDescriptorBase[] concat(MapDescriptorBase[] a1, MapDescriptorBase[] a2) {
			MapDescriptorBase[] ret = new MapDescriptorBase[a1.Length + a2.Length];
			System.SystemJava. arraycopy(a1, 0, ret, 0, a1.Length);
			System.SystemJava. arraycopy(a2, 0, ret, a1.Length, a2.Length);
			return ret;
		}
		
		/// <summary>
		/// Compares with ==, not with a bit test, so combined types such as TYPE_NET_MAP (0x05)
		/// return null.
		/// </summary>
		public static string getRecordStoreName(int type) {
			if (type == TYPE_ATLAS)
				return REC_STORE_NAME_ATLAS;
			else if (type == TYPE_MAP)
				return REC_STORE_NAME_MAP;
			else
				return null;
		}
		
		/// <summary>
		/// Like getRecordStoreName, this matches only the exact TYPE_ATLAS and TYPE_MAP values and
		/// returns null for any other type.
		/// </summary>
		public static MapDescriptorBase create(int type, byte[] data, int rs_id) {
			if (type == TYPE_ATLAS)
				return new MapAtlas(data, rs_id);
			else if (type == TYPE_MAP)
				return new MapDescriptor(data, rs_id);
			else
				return null;
		}
		
		/// <summary>
		/// Opens the type's store, creating it if needed, and builds descriptors either from all
		/// records or from the single record rs_id.
		/// </summary>
		public static MapDescriptorBase[] loadRS(int type, int rs_id) {
			string recStore = getRecordStoreName(type);
			RecordStore rs = null;
			RecordEnumeration recEnum = null;
			MapDescriptorBase[] ret = null;
			try {
				rs = RecordStore.openRecordStore(recStore, true);
				recEnum = rs.enumerateRecords(null, null, true);
				
				// A negative rs_id means "all records". The array is sized from getNumRecords and
				// then filled in enumeration order.
				if (rs_id < 0) {
					ret = new MapDescriptorBase[rs.getNumRecords()];
					int p = 0;
					while (recEnum.hasNextElement()) {
						int rid = recEnum.nextRecordId();
						ret[p++] = create(type, rs.getRecord(rid), rid);
					}
				} else {
					ret = new MapDescriptorBase[1];
					ret[0] = create(type, rs.getRecord(rs_id), rs_id);
				}
			} catch (System.Exception e) {
				// Errors are only logged, so the caller gets null or an array whose unfilled slots
				// are null.
				Log.logErrorNoUi("Load Descriptor", e);
			} finally {
				// The enumeration and the store are released on every path, each inside its own
				// try, so a failing destroy still lets the store close.
				try {
					if (recEnum != null)
						recEnum.destroy();
				} catch (System.Exception e) { }
				try {
					if (rs != null)
						rs.closeRecordStore();
				} catch (System.Exception e) { }
				rs = null;
				recEnum = null;
				pelvabex.apps.common.Application.gc();
			}
			return ret;
		}
		
		public static MapDescriptorBase[] loadRS(int type) {
			return loadRS(type, - 1);
		}
		
		/// <summary>
		/// Deletes the whole store first, so only the given maps remain afterwards, each under a
		/// fresh record id.
		/// </summary>
		public static void saveRS(int type, MapDescriptorBase[] maps) {
			string recStore = getRecordStoreName(type);
			try {
				RecordStore.deleteRecordStore(recStore);
			} catch (System.Exception e) { }
			
			RecordStore rs = RecordStore.openRecordStore(recStore, true);
			try {
				for (int i = 0; i < maps.Length; i++) {
					byte[] data = maps[i].getBytes(false);
					// Each descriptor keeps its new id, so a later instance saveRS updates this
					// record in place.
					maps[i].mRsId = rs.addRecord(data, 0, data.Length);
				}
			} catch (System.Exception e) {
				throw e;
			} finally {
				rs.closeRecordStore();
			}
		}
		
		public virtual void saveRS() {
			RecordStore rs = RecordStore.openRecordStore(getRecordStoreName(mType), true);
			try {
				byte[] data = getBytes(false);
				// A stored descriptor overwrites its record, and an unstored one (-1) is added and
				// remembers the new id.
				if (mRsId != - 1) {
					rs.setRecord(mRsId, data, 0, data.Length);
				} else {
					mRsId = rs.addRecord(data, 0, data.Length);
				}
			} catch (System.Exception e) {
				throw new WmException(StringTable.mError_0063 + e.getMessage());
			} finally {
				try {
					rs.closeRecordStore();
				} catch (System.Exception e1) { }
			}
		}
		
		public static bool IncludePkFileInPath = true;
		public static bool DontIncludePkFileInPath = false;
		
		
		/// <summary>
		/// Keeps the input order of the maps the filter accepts. The result is an empty array when
		/// none pass.
		/// </summary>
		public static MapDescriptorBase[] filterMaps(MapDescriptorBase[] maps, IMapFilter filter) {
			VectorNS filtered = new VectorNS();
			for (int i = 0; i < maps.Length; i++) {
				if (filter.isMapIncluded(maps[i]))
					filtered.addElement(maps[i]);
			}
			
			MapDescriptorBase[] ret = new MapDescriptorBase[filtered.size()];
			for (int i = 0; i < ret.Length; i++) {
				ret[i] = (MapDescriptorBase) filtered.elementAt(i);
			}
			return ret;
		}
		
		
		public virtual bool is3dMap() {
			// Tests the 3D bit, so 0x11 (TYPE_3D | TYPE_MAP) counts as 3D.
			return (this.mType & TYPE_3D) > 0;
		}
		
		public virtual bool isVtMap() {
			return false;
		}
		
		public virtual bool isNetMap() {
			return (mType & TYPE_NET) > 0;
		}
		
		public virtual int getRsId() {
			return mRsId;
		}
		
		/// <summary>
		/// Cuts everything up to and including "/navbr/" (7 characters), e.g.
		/// "/sd/navbr/alps/map.mf" gives "alps/map.mf". A path without that segment is returned
		/// whole.
		/// </summary>
		public virtual string getMapId() {
			string fp = getFilePath();
			int idx = fp.IndexOf("/navbr/");
			if (idx >= 0)
				fp = fp.Substring(idx + 7);
			return fp;
		}
		
		public override string ToString() {
			return getName();
		}
	}
	
}
