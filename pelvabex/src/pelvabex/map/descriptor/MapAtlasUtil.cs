using java.io;
using java.lang;

using shared.valderen.util;

namespace pelvabex.map.descriptor{
	
	public class MapAtlasUtil:ObjectJava {
		internal MapAtlasUtil() {
		}

		/**
		 * Constructs MapAtlas or MapAtlasOpen based on input data
		 * 
		 * @param data
		 * @param rs_id
		 * @return
		 */
		public static MapAtlas createAtlas(byte[] data, int rs_id) {
			MyHashtable hashtable = new MyHashtable();
			hashtable.load(new java.io.ByteArrayInputStream(data));
			
			if(MapAtlasOpen.fitsToType(hashtable)) {
				return new MapAtlasOpen(new OpenTiledLayerDefinition().fillFromProperties(hashtable));
			} else {
				return new MapAtlas(data, rs_id);
			}
		}
	}
}
