using System.Runtime.Serialization;
using NUnit.Framework;
using pelvabex.map.descriptor;
using shared.valderen.util;

namespace tests.pelvabex
{
	/// <summary>
	/// An atlas descriptor is stored as the properties toProperties writes; it must write the keys
	/// that load() reads back.
	/// </summary>
	public class MapAtlasPropertiesTest
	{
		[Test]
		public void sizeRelatedNameAndProductOfAVersion9AtlasAreWritten()
		{
			// Built without a constructor, which loads a file and the saved map settings.
			MapAtlas atlas = (MapAtlas)FormatterServices.GetUninitializedObject(typeof(MapAtlas));
			atlas.mVersion = 9;
			atlas.mSizeMB = 120;
			atlas.mMapRelatedName = "Alps South";
			atlas.mMapName = "Alps";
			atlas.mProductId = "p1";
			MyHashtable ht = atlas.toProperties(null, false);
			Assert.That(ht.getInt(MapAtlas.MAP_SIZE_MB), Is.EqualTo(120));
			Assert.That(ht.getString(MapAtlas.MAP_RELATED_NAME), Is.EqualTo("Alps South"));
			Assert.That(ht.getString(MapAtlas.MAP_NAME_NO_SUB), Is.EqualTo("Alps"));
			Assert.That(ht.getString(MapDescriptorBase.PRODUCT_ID), Is.EqualTo("p1"));
		}
	}
}
