/*
 * Saves a PoiDto with quotes, an umlaut and an array of nested property entries to a temp JSON
 * file, then loads it through a second persistor on the same file URL and compares every field
 * set.
 */
using System.IO;
using NUnit.Framework;
using shared.valderen.util;
using shared.valderen.web.dto;

namespace tests.sharedlib
{
	/// <summary>
	/// An object kept as JSON in a file by ObjectPersistorFile (JsonSerializer over org.json) and
	/// read back, nested objects in an array included.
	/// </summary>
	public class JsonPersistTest
	{
		[Test]
		public void poiDtoSavedAsJsonAndLoadedBackWithItsProperties()
		{
			string file = Path.Combine(Path.GetTempPath(), "poi-" + System.Guid.NewGuid().ToString("N") + ".json");
			try
			{
				// The name holds escaped quotes and ü, so the round trip covers string escaping
				// and non-ASCII text.
				PoiDto dto = new PoiDto("p-17", "Hütte \"Zum Stein\"", 12, 47.25, 11.5);
				dto.childCount = 3;
				dto.properties = new PoiDto.PropertyEntry[] { new PoiDto.PropertyEntry("phone", "+43 512 0"), new PoiDto.PropertyEntry("open", "Mai-Okt") };
				ObjectPersistorFile persistor = new ObjectPersistorFile(global::javax.microedition.io.file.FileSystemRegistry.toUrl(file));
				persistor.Save(dto);

				// A new persistor makes the values come from the file; Load takes the target type
				// as a java.lang.Class.
				PoiDto back = (PoiDto)new ObjectPersistorFile(global::javax.microedition.io.file.FileSystemRegistry.toUrl(file)).Load((java.lang.Class)typeof(PoiDto));
				Assert.AreEqual("p-17", back.id);
				Assert.AreEqual("Hütte \"Zum Stein\"", back.name);
				Assert.AreEqual(12, back.category);
				Assert.AreEqual(47.25, back.getLatitude());
				// getLongitue is the accessor's name as it stands.
				Assert.AreEqual(11.5, back.getLongitue());
				Assert.AreEqual(3, back.childCount);
				Assert.AreEqual(2, back.properties.Length);
				// Checking the second entry shows that array order survives.
				Assert.AreEqual("open", back.properties[1].name);
				Assert.AreEqual("Mai-Okt", back.properties[1].value);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
