/*
 * Definition of a tiled map layer, read from a properties stream, with getters, a few setters,
 * conversion back to key/value pairs and a field-by-field comparison. fill parses the stream and
 * hands the table to fillFromProperties. getValues lists the fields in a fixed order, and both
 * toProperties and areEqual build on that order.
 */
using System;
using java.io;

using shared.valderen.geometry;
using shared.valderen.location;

using Properties = System.Collections.Hashtable;

using shared.valderen.map;
using shared.valderen.util;

using pelvabex.util;

namespace pelvabex.map
{
	public class OpenTiledLayerDefinition : shared.valderen.map.OpenTiledLayerDefinitionKeys
	{
		public String name;
		public String nickname;
		
		public int minZoom;
		public int minZoomVirtual;
		public int maxZoom;
		public String url;
	
		public int tileSize;
		public String file;
		public bool  hd;
		public bool  virtualHd;
		
		/// <summary>
		/// The initial value 5 remains when the properties give no encryption mode, since
		/// fillFromProperties passes the current value as the default.
		/// </summary>
		public int               encryptionMode=5;
		public CompressionLevels alphaValues;
		
		public BoundingBox        boundingBox;
	
		public bool              overlay;
		
		
		public String		    description;
		public bool			    netFolder;

		public String			keyTemplate;
		
		virtual public void fill(InputStream istr, String srcFile) 
		{
			MyHashtable props = new MyHashtable();
			props.load(istr);
			fillFromProperties(props);
			
			// A non-empty srcFile overrides any file value taken from the properties.
			if(srcFile != null && srcFile.Length > 0 ) {
				file = srcFile;
			}
		}
		virtual public String getName() {
			return name;
		}
		virtual public String getNickname() {
			// A missing or whitespace-only nickname falls back to name.
			if(nickname == null || nickname.Trim().Length == 0)
				return name;
			
			return nickname;
		}
		virtual public String getDescription() {
			return description;
		}
		virtual public int getMinZoom()
		{
			return minZoom;
		}
		virtual public void setMinZoom(int minZoom) {
			this.minZoom = minZoom;
		}
		virtual public int getMaxZoom(){
			return maxZoom;
		}
		virtual public void setMaxZoom(int maxZoom) {
			this.maxZoom = maxZoom;
		}
		virtual public String getUrl() {
			return url;
		}
		virtual public void setUrl(String url) {
			this.url = url;
		}
		virtual public bool isOverlay() {
			return this.overlay;
		}
		virtual public bool isHd() {
			return hd;
		}
		virtual public bool isVirtualHd() {
			return virtualHd;
		}
		virtual public int getTileSize() {
			return tileSize;
		}
		virtual public void setTileSize(int tileSize) {
			this.tileSize = tileSize;
		}
		virtual public String getFile() {
			return file;
		}
		
		virtual public int getMinZoomVirtual() {
			return minZoomVirtual;
		}
		virtual public int getEncryptionMode() {
			return encryptionMode;
		}
		/// <summary>
		/// Returns null only while alphaValues is unset; otherwise the CompressionLevels lookup for
		/// that zoom level decides the result.
		/// </summary>
		virtual public java.lang.Integer getAlphaValueForZoomlevel( int zoomlevel ) 
		{
			if(alphaValues != null)
				return alphaValues.gerCompression(zoomlevel);
		
			return null;
		}
		
		virtual public BoundingBox getBoundingBox() {
			return boundingBox;
		}
		
		/// <summary>
		/// Name, minimum and maximum zoom, and URL are read through the Throw getters. Tile size
		/// defaults to 256, minZoomVirtual to 99, and encryption mode to its current value.
		/// </summary>
		virtual public OpenTiledLayerDefinition fillFromProperties(MyHashtable props) {

			name            = props.getThrow(PROP_NAME);
			nickname            = props.getString(PROP_NICK_NAME);
			description     = props.getString(PROP_DESCRIPTION);
			minZoom         = props.getIntThrow(PROP_MIN_ZOOM);
			maxZoom         = props.getIntThrow(PROP_MAX_ZOOM);
			url             = props.getThrow(PROP_URL);
			tileSize        = props.getInt(PROP_TILE_SIZE, 256);
			file            = props.getString(PROP_FILE);
			hd              = props.getBool(PROP_HD);
			virtualHd       = props.getBool(PROP_VIRTUAL_HD);
			minZoomVirtual  = props.getInt(PROP_MIN_ZOOM_VIRTUAL, 99);
			encryptionMode  = props.getInt(PROP_ENCRYPTION_MODE, encryptionMode);
			// alphaValues is built even when the property is absent, so after this call it is
			// never null.
			alphaValues     = new CompressionLevels(props.getString(PROP_ALPHA_BLENDING));
			
			
			
			String bbstr     = props.getString(PROP_BOUNDING_BOX);
			// An empty or absent bounding box leaves boundingBox at whatever it held before.
			if(bbstr != null && bbstr.Length > 0 )
				boundingBox = new BoundingBox(bbstr);

			this.overlay     = props.getBool(PROP_OVERLAY);
			netFolder		 = props.getBool(PROP_NETFOLDER);
		
			keyTemplate   = props.getString(PROP_KEY_TPL);

			return this;
		}

		virtual public bool isNetFolder() {
			return netFolder;
		}
		virtual public String getKeyTemplate() {
			return keyTemplate;
		}
		
		
		/// <summary>
		/// Both arrays come from getValues, so key i in one matches key i in the other. The first
		/// differing pair stops the loop, returns false and adds a note to info.
		/// </summary>
		virtual public bool areEqual(OpenTiledLayerDefinition other, java.lang.StringBuilder info) 
		{
			KeyAndValue[] pairs1 = this.getValues();
			KeyAndValue[] pairs2 = other.getValues();
			
			if(pairs1.Length != pairs2.Length ) return false;
			
			// Wrapping keys in commas makes the lookup match whole keys only, so just the file
			// entry is skipped.
			string ignores = ",file,";
			
			for(int i=0;i<pairs1.Length;i++) {
			
				String key = pairs1[i].getKey();
				if(! System.StringEx.contains(ignores, "," + key + ",")) { 
				
					Object val1 = pairs1[i].getValue();
					Object val2 = pairs2[i].getValue();
					
					
					
					
					// Two null values count as equal, while a single null counts as a difference.
					if(val1 == null && val2 != null){
						append(info, pairs1[i], pairs2[i], "1st null");
						return false;
					}
					if(val1 != null && val2 == null){
						append(info, pairs1[i], pairs2[i], "2nd null");
						return false;
					}
					
					
					if(val1 != null && val2 != null && ! val1.Equals(val2)) {
						append(info, pairs1[i], pairs2[i], "values different");
						return false;
					}
				}
				
			}
			
			return true;
		}
		
		virtual public void append(java.lang.StringBuilder sb, KeyAndValue pair1, KeyAndValue pair2, String info) 
		{
			// A null builder only turns reporting off; the comparison result is unaffected.
			if(sb == null) return;
			
			// A line reads like values different - 'k'='a' / 'k'='b', followed by a newline.
			sb.append(info).append(" - ");
			sb.append( "'" ).append( pair1.getKey()).append("'").append("=").append("'").append(pair1.getValue()).append("'");
			sb.append( " / " );
			sb.append( "'" ).append( pair2.getKey()).append("'").append("=").append("'").append(pair2.getValue()).append("'");
			sb.append("\n");
						
		}
		
		 /// <summary>
		 /// The table is filled by KeyAndValue.toProperties with the 17 pairs from getValues.
		 /// </summary>
		 virtual public MyHashtable toProperties( MyHashtable hashtable)  
		 {
		 	return KeyAndValue.toProperties(hashtable, getValues());
		 }
		 
		 virtual public KeyAndValue[] getValues()
		 {
		 	
			// Null alpha values and a null bounding box become empty strings, and overlay and
			// netFolder become "true" or "false" strings, while hd and virtualHd stay booleans.
			// This order is the order areEqual compares in.
			KeyAndValue[] pairs = {
				new KeyAndValue(PROP_NAME, name),
				new KeyAndValue(PROP_NICK_NAME, nickname),
				new KeyAndValue(PROP_DESCRIPTION, description),
				new KeyAndValue(PROP_MIN_ZOOM, minZoom),
				new KeyAndValue(PROP_MAX_ZOOM, maxZoom),
				new KeyAndValue(PROP_URL, url),
				new KeyAndValue(PROP_TILE_SIZE, tileSize),
				new KeyAndValue(PROP_FILE, file),
				new KeyAndValue(PROP_HD, hd),
				new KeyAndValue(PROP_VIRTUAL_HD, virtualHd),
				new KeyAndValue(PROP_MIN_ZOOM_VIRTUAL, minZoomVirtual),
				new KeyAndValue(PROP_ENCRYPTION_MODE, encryptionMode),
				new KeyAndValue(PROP_ALPHA_BLENDING, ((alphaValues != null )? alphaValues.ToString() : "")),
				new KeyAndValue(PROP_BOUNDING_BOX, ((boundingBox != null )? boundingBox.ToString() : "" )),
				new KeyAndValue(PROP_OVERLAY, ((this.overlay)? "true":"false")),
				new KeyAndValue(PROP_NETFOLDER, ((netFolder)? "true":"false")),	
				new KeyAndValue(PROP_KEY_TPL, keyTemplate),	
			};	
			
			return pairs;
		 }
	}
}
