/*
 * Builds an atlas from an open tiled layer definition, which comes from a definition file, an
 * MBTiles database or stored properties. The constructor hands the definition to
 * fillAtlasFromOpenTileMapDefinition. That method creates one map descriptor per zoom level from
 * the highest down and registers each as a map reference, except that a virtual HD layer's extra
 * top level is kept apart as afterLastMapDescriptor. toProperties writes a type marker that
 * fitsToType checks when properties are read back.
 */
using java.io;
using java.lang;
using java.util;
using valderen.sql;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.util;
using pelvabex.io;
using StringBuilder = System.Text.StringBuilder;

namespace pelvabex.map.descriptor{

	public class MapAtlasOpen:MapAtlas{
		
		/// <summary>
		/// Property key and value written by toProperties and tested by fitsToType.
		/// </summary>
		public const string MAP_ATLAS_TYPE = "MapAtlasType";
		public const string TYPE = "MapAtlasOpen";
		
		public OpenTiledLayerDefinition openTiledLayerDefinition;
		
		/// <summary>
		/// Built from the definition's key template on the first applyKey call that needs it, then
		/// reused.
		/// </summary>
		public StringFormater keyTemplateUrlFormatter; 

		/// <summary>
		/// Returns the descriptor one index before md. At index 0 it returns
		/// afterLastMapDescriptor, which the fill sets only for virtual HD layers and which is
		/// otherwise null. An md not in this atlas also gives null.
		/// </summary>
		public virtual MapDescriptor getFollowMapDescriptor(MapDescriptor md){
			int index = indexOfMapDescriptor(md); 
			if (index>=0){
				if (index>0){
					return getMapDescriptor(index-1);
				}
				//special for hd and virtual hd maps
				return afterLastMapDescriptor;
			}
			return null;
		}
		
		/// <summary>
		/// Compares by reference and returns the first match, or -1 when md is absent.
		/// </summary>
		public virtual int indexOfMapDescriptor(MapDescriptor md){
			for (int i=0,n=getMapDescriptorCount();i<n;i++){
				if (getMapDescriptor(i)==md){
					return i;
				}
			}
			return -1;
		}
		
		public MapDescriptor afterLastMapDescriptor;
		
		public MapAtlasOpen(OpenTiledLayerDefinition openTiledLayerDefinition)
		{
			this.openTiledLayerDefinition = openTiledLayerDefinition;
			fillAtlasFromOpenTileMapDefinition(openTiledLayerDefinition, this);
			// The type is set after the fill, so loadMapSettings inside the fill runs before the
			// atlas carries type 14.
			mType = 14;
		}
		
		public override string getMapPath(bool includePkFile){
			if(openTiledLayerDefinition != null){
				return openTiledLayerDefinition.getFile();
			}	
			return null;
		}
		
		public override string getFilePath(){
			if(openTiledLayerDefinition != null){
				return openTiledLayerDefinition.getFile();
			}
			return null;
		}
		
		public override MyHashtable toProperties(MyHashtable hashtableE, bool full) {
			// Base properties come first, then the definition's own entries and the type marker,
			// so a table produced here passes fitsToType.
			var result = base.toProperties(hashtableE, full);
			if(openTiledLayerDefinition != null){
				openTiledLayerDefinition.toProperties(result);
			}
			result.putTyped(MAP_ATLAS_TYPE, TYPE);
			return result;
		}

		public virtual Integer getAlphaValueForZoomlevel(int zoomlevel)		
		{
			if(openTiledLayerDefinition != null){
				return openTiledLayerDefinition.getAlphaValueForZoomlevel(zoomlevel);
			}
			return null;
		}
		
		/**
		 * Check whether given MyHashtable matches this class
		 * 
		 * @param hashtable
		 * @return
		 */
		public static bool fitsToType(MyHashtable hashtable){
			// If getString yields null the result is false.
			return TYPE.Equals(hashtable.getString(MAP_ATLAS_TYPE));
		}
		
		/// <summary>
		/// A null key or one of at most two characters leaves the url unchanged. Without a template
		/// the key is appended as a query, e.g. "tile.png" with key "abc" gives "tile.png?abc". A
		/// template starting with "http" replaces the url entirely. Any other template is formatted
		/// with col, row, z and key and appended to the url.
		/// </summary>
		public override string applyKey(string url, int z, int col, int row) {
			string key=getOnlineKey();
			if (key==null||key.Length<=2) return url;
			string keyTemplate = openTiledLayerDefinition.getKeyTemplate();
			if (StringHelper.isNullOrEmpty(keyTemplate)){
				return url+"?"+key;
			}
			if(keyTemplateUrlFormatter == null){
				keyTemplateUrlFormatter = new StringFormater(keyTemplate);
			}
			//absolute Url
			if (System.StringEx.startsWith(keyTemplate, "http")) return keyTemplateUrlFormatter.formatXyz(col, row, z, key);
			//relative url
			return url+keyTemplateUrlFormatter.formatXyz(col, row, z, key);
		}
		
		public static MapAtlasOpen createForOpenMap(string openTiledMapDefintionFile) {
			return new MapAtlasOpen(loadOpenTileMapDefinition(openTiledMapDefintionFile));
		}

		public static OpenTiledLayerDefinition loadOpenTileMapDefinition(string openTiledMapDefintionFile) {
			var openTiledLayerDefinition = new OpenTiledLayerDefinition();
			// FileIo.MODE_READ is passed with the path. The reader's process override fills the
			// definition from the stream together with the path.
			new LayerDefinitionReader(openTiledMapDefintionFile, FileIo.MODE_READ, openTiledMapDefintionFile, openTiledLayerDefinition).process();
			return openTiledLayerDefinition;
		}
		
		/// <summary>
		/// The finally block closes the reader whether reading the properties or building the atlas
		/// succeeds or throws.
		/// </summary>
		public static MapAtlasOpen createForMbTilesMap(string openTiledMapDefintionFile) {
			MbtilesRead mbtilesReader = null;
			try {
				mbtilesReader = new MbtilesRead(DatabaseFactory.Instance, openTiledMapDefintionFile);
				return new MapAtlasOpen(new OpenTiledLayerDefinition().fillFromProperties(mbtilesReader.getOpenTiledLayerDefinitionProperties()));
			} finally {
				if(mbtilesReader != null) mbtilesReader.close();
			}
		}
		
		/// <summary>
		/// Null is returned as is. Paths ending in .pk2, .pk or .mbtiles, in any letter case, are
		/// kept whole, and any other path is reduced to its directory by
		/// FileIo.getDirectoryFromPath.
		/// </summary>
		public static string getFolderOrPkFile(string file) {
			if(file == null) {
				return file;
			}
			var fileLower = System.StringEx.toLowerCase(file);
			if(System.StringEx.endsWith(fileLower, ".pk2") || System.StringEx.endsWith(fileLower, ".pk") ||
					System.StringEx.endsWith(fileLower, ".mbtiles")) {
				return file;
			}
			return FileIo.getDirectoryFromPath(file);			
		}

		/// <summary>
		/// Keeps the definition file path and the target definition. The constructors only forward
		/// their leading arguments to FileIo.
		/// </summary>
		public class LayerDefinitionReader:FileIo {
			string openTiledMapDefintionFile;
			OpenTiledLayerDefinition openTiledLayerDefinition;

			public LayerDefinitionReader(string p0, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}
			
			public LayerDefinitionReader(string p0, int p1, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}

			public LayerDefinitionReader(string p0, int p1, int p2, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1, p2){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}

			public LayerDefinitionReader(string p0, int p1, object p2, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1, p2){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}
			
			public override void process(InputStream istream,OutputStream os,object context){
				openTiledLayerDefinition.fill(istream, openTiledMapDefintionFile);
			}
		}
		
		/// <summary>
		/// Same fields and stream handling as LayerDefinitionReader.
		/// </summary>
		public class FileIo__2:FileIo {
			string openTiledMapDefintionFile;
			OpenTiledLayerDefinition openTiledLayerDefinition;

			public FileIo__2(string p0, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}
			
			public FileIo__2(string p0, int p1, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}

			public FileIo__2(string p0, int p1, int p2, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1, p2){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}

			public FileIo__2(string p0, int p1, object p2, string openTiledMapDefintionFile, OpenTiledLayerDefinition openTiledLayerDefinition):base(p0, p1, p2){
				this.openTiledMapDefintionFile = openTiledMapDefintionFile;
				this.openTiledLayerDefinition = openTiledLayerDefinition;
			}
			
			public override void process(InputStream istream,OutputStream os,object context){
				openTiledLayerDefinition.fill(istream, openTiledMapDefintionFile);
			}
		}
		
		/**
		 * Assign every map with specific settings
		 * 
		 * @param openTiledLayerDefinition
		 * @return
		 */
		public static void fillAtlasFromOpenTileMapDefinition(OpenTiledLayerDefinition openTiledLayerDefinition, MapAtlasOpen atlas) {
			// One size is used for tile width and height alike.
			var tileWidth=openTiledLayerDefinition.getTileSize();
			// These three corner points are shared by the descriptors of every zoom level.
			var leftTopGeoPoint=new Coordinate(85d,-179.999,0f);
			var rightTopGeoPoint=new Coordinate(85d,179.999,0f);
			var leftBottomGeoPoint=new Coordinate(-85d,179.999,0f);
			atlas.mMapVersion = 1;
			atlas.mMapName = openTiledLayerDefinition.getName();
			atlas.mMapNickName = openTiledLayerDefinition.getNickname();
			atlas.setDescription(openTiledLayerDefinition.getDescription());
			atlas.mIs3dAllowed = true;
			atlas.mVersion = 8;
			atlas.mBoundingBox=openTiledLayerDefinition.getBoundingBox();
			atlas.setOverlay(openTiledLayerDefinition.isOverlay());
			
			string mapFile=getFolderOrPkFile(openTiledLayerDefinition.getFile());
			bool virtualHd =openTiledLayerDefinition.isVirtualHd();
			int zoomMax=openTiledLayerDefinition.getMaxZoom();
			// we should make one additional zoom level for virtual hd
			if (virtualHd){
				zoomMax++;
			}
			var curVirtualMinZoom = openTiledLayerDefinition.getMinZoomVirtual(); 
			// Counts down to the minimum zoom inclusive. A minimum above the max creates no
			// descriptors.
			for (var curZoom=zoomMax;curZoom>=openTiledLayerDefinition.getMinZoom();curZoom--){
				var curVarSubname = openTiledLayerDefinition.getNickname()+curZoom;
				var curMapDescriptor = MapDescriptorUtil.createOpenMapDescriptor(mapFile, openTiledLayerDefinition.getUrl(), tileWidth,tileWidth,
						leftTopGeoPoint, rightTopGeoPoint, leftBottomGeoPoint, curZoom,openTiledLayerDefinition.isHd(),
						curVarSubname, 5);
				// Levels at or above the virtual minimum are virtual, e.g. virtual minimum 17 and
				// max zoom 18 with virtual HD marks 17, 18 and 19.
				curMapDescriptor.Detail.mVirtual = curZoom >= curVirtualMinZoom;
				curMapDescriptor.Detail.mEncryptionMode = openTiledLayerDefinition.getEncryptionMode();
				curMapDescriptor.setAtlas(atlas);
				// the first map is always virtual hd
				if (virtualHd){
					virtualHd = false;
					atlas.afterLastMapDescriptor = curMapDescriptor;
				}else{
					MapReference mapReference = new MapReference(atlas, "Zoom "+curZoom, curMapDescriptor.mMapNickName);
					mapReference.setMap(curMapDescriptor);
					atlas.addMapReference(mapReference);
				}
			}
			//we add zoom indexes
			atlas.refreshZoomIndexes();
			atlas.loadMapSettings();
		}

		public override bool isVirtualHd() {
			return openTiledLayerDefinition.isVirtualHd();
		}
		/// <summary>
		/// Does nothing for open atlases.
		/// </summary>
		public override void resolveMapnames(Hashtable hash) {}
	}
}
