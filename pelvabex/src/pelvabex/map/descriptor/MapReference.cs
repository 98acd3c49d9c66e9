using System;

namespace pelvabex.map.descriptor
{
	/// <summary>
	/// One zoom level of an atlas: its display type ("Zoom 12", "Overview", ...), the name of the
	/// map folder beside the atlas file, and the descriptor once the map is resolved or loaded.
	/// </summary>
	public class MapReference : java.lang.ObjectJava
	{
		public MapAtlas mAtlas;
		public String mMapType;
		public String mMapName;
		public MapDescriptor mMap;

		public MapReference(MapAtlas atlas, String map_type, String map_name)
		{
			mAtlas = atlas;
			mMapType = map_type;
			mMapName = map_name;
		}

		public virtual MapDescriptor getMap()
		{
			return mMap;
		}

		public virtual void setMap(MapDescriptor map)
		{
			mMap = map;
		}

		public virtual MapAtlas getAtlas()
		{
			return mAtlas;
		}

		public virtual void setAtlas(MapAtlas atlas)
		{
			mAtlas = atlas;
		}

		/// <summary>A reference to the same level and descriptor, to be given its own atlas or map.</summary>
		public virtual MapReference cloneMapReference()
		{
			MapReference mr = new MapReference(mAtlas, mMapType, mMapName);
			mr.mMap = mMap;
			return mr;
		}

		public override String ToString()
		{
			return mMapType + ":" + mMapName;
		}
	}
}
