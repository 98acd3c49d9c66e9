/*
 * Writes two preload entries to a temporary text file, reads them through a PreloadInfoManager
 * opened on that file, and checks their order, map name and error flags; the static instance is
 * cleared before and after.
 */
using System.IO;
using javax.microedition.io.file;
using NUnit.Framework;
using pelvabex.map;

namespace tests.pelvabex
{
	/// <summary>
	/// The preload entries kept in a text file by PreloadInfoManager.
	/// </summary>
	public class PreloadInfoManagerTest
	{
		[Test]
		public void savedErrorFlagsAreReadBack()
		{
			string file = Path.Combine(Path.GetTempPath(), "preload-" + System.Guid.NewGuid().ToString("N") + ".txt");
			// One entry a line: map name, position, then the error flag.
			File.WriteAllText(file, "Alps,B47:00:00 L11:00:00,true\nTyrol,B47:00:00 L11:00:00,false\n");
			try
			{
				PreloadInfoManager.mInstance = null;
				shared.valderen.util.IVectorNsRead<PreloadInfoManager.PreloadInfo> infos =
					PreloadInfoManager.getInstance(FileSystemRegistry.toUrl(file)).getPreloadInfos();
				Assert.AreEqual(2, infos.size());
				Assert.AreEqual("Alps", infos.elementAt(0).getMapName());
				Assert.IsTrue(infos.elementAt(0).getIsError());
				Assert.IsFalse(infos.elementAt(1).getIsError());
			}
			finally
			{
				// Cleared again so later tests do not get the instance read from this deleted
				// file.
				PreloadInfoManager.mInstance = null;
				File.Delete(file);
			}
		}
	}
}
