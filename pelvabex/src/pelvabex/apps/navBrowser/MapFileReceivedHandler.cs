/*
 * Moves a received ".map" file into its own folder under the application's maps directory and, if
 * that folder has no "atlas.mf" yet, writes one describing the map. canHandle decides whether the
 * handler applies. handleUrl moves the file and then calls createAtlasFile, which passes the
 * file's size and name to WriteMapInfoIo, whose process callback prints the descriptor lines. Any
 * exception in handleUrl, including the refusal below, is only logged and ends handling before the
 * alert.
 */
using System;

using java.lang;

namespace pelvabex.apps.navBrowser
{
	public class MapFileReceivedHandler : ObjectJava, IReceivedUrlHandler
	{
		public common.IApplication application;

		public shared.valderen.api.ui.alert.IAlertManager alertManager;

		public MapFileReceivedHandler(common.IApplication application, shared.valderen.api.ui.alert.IAlertManager alertManager)
		{
			this.application = application;
			this.alertManager = alertManager;
		}

		/// <summary>
		/// Returns true only on Android, and only when getExt returns exactly ".map" under
		/// case-sensitive string Equals.
		/// </summary>
		public virtual bool canHandle(shared.valderen.web.ReceivedUrl receivedUrl)
		{
			if (!valderen.platform.Platform.Instance.isAndroid())
				return false;

			return ".map".Equals(receivedUrl.getExt());
		}
		
		public virtual void handleUrl(IReceivedUrlHandlerContext context,
						shared.valderen.web.ReceivedUrl receivedUrl,
						shared.valderen.util.IAction1<string> errorHandler)
		{
			try
			{
				var url = receivedUrl.getUrl();

				// A URL that already contains "navbr/maps" is refused by throwing, and the catch
				// below turns that into a log entry.
				if (StringEx.contains(url, "navbr/maps"))
					throw new System.Exception("File already within map folder '"+url+"'");

				// The folder is named after the file without its extension: ".../vtBerlin.map"
				// gives maps/vtBerlin, and the file then goes to maps/vtBerlin/vtBerlin.map.
				var path   = pelvabex.io.FileIo.combinePath(application.getDirectory("maps"),
								  pelvabex.io.FileIo.getFileFromPathNoExt(url));

				pelvabex.io.FileIo.createDirectory(path);

				var mapFileE = pelvabex.io.FileIo.combinePath(path, pelvabex.io.FileIo.getFileFromPath(url));					
					
				// After the move, mapFileE is the file's location, so the size must be read from
				// it and not from url.
				pelvabex.io.FileIo.rename(url, mapFileE);

					var destFile = pelvabex.io.FileIo.combinePath(path, "atlas.mf");

					// An existing atlas.mf is left unchanged and not rewritten.
					if (!pelvabex.io.FileIo.existsDirect(destFile))
						createAtlasFile(destFile, mapFileE);
					
					// Reached only when every step above completed without throwing.
					alertManager.showAlert(
						shared.valderen.lang.StringTable.mInformation,
						shared.valderen.lang.StringTable.mMapDownlFinishedRestart,
						null, null, null);
			}
			catch (System.Exception ex)
			{
				shared.valderen.util.Log.logErrorNoUi("#mapFileReceived", ex);
			}
		}
				
		public virtual void createAtlasFile(string destFile, string mapFileFullPath)
		{
			// Integer division keeps whole megabytes: 5,500,000 bytes gives 5371, then 5, and any
			// file under 1 MiB gives 0.
			var fileSizeMB = pelvabex.io.FileIo.getFileSize(mapFileFullPath)/1024/1024;

			var mapFile = pelvabex.io.FileIo.getFileFromPath(mapFileFullPath);
			
			// The int argument MODE_WRITE selects the WriteMapInfoIo overload that passes
			// (destFile, MODE_WRITE) to the FileIo base; process then writes the descriptor through
			// the overridden stream callback.
			new WriteMapInfoIo(destFile, pelvabex.io.FileIo.MODE_WRITE, fileSizeMB, mapFile)
			.process();
		}

		/// <summary>
		/// Drops a leading "vt" in any letter case and then the extension, so "VTBerlin.map" and
		/// "Berlin.map" both give "Berlin".
		/// </summary>
		public static string removeVt(string mapFileE)
		{
			var mapFile = mapFileE;

			if (StringEx.startsWith(StringEx.toLowerCase(mapFile), "vt"))
				mapFile = StringEx.substring(mapFile, 2);

			return pelvabex.io.FileIo.removeExt(mapFile);
		}

		/// <summary>
		/// Each constructor forwards its leading arguments to the matching FileIo base constructor
		/// and stores the size and file name for process.
		/// </summary>
		public class WriteMapInfoIo : pelvabex.io.FileIo
		{
			private long fileSizeMB;
			private string mapFile;

			public WriteMapInfoIo(string p0, long fileSizeMB, string mapFile) 
			: base(p0)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public WriteMapInfoIo(string p0, int p1, long fileSizeMB, string mapFile) 
			: base(p0, p1)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public WriteMapInfoIo(string p0, int p1, int p2, long fileSizeMB, string mapFile) 
			: base(p0, p1, p2)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public WriteMapInfoIo(string p0, int p1, object p2, long fileSizeMB, string mapFile) 
			: base(p0, p1, p2)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				var wtr = new java.io.PrintStream(ostream);
				
				// The short name is used for the description and the nickname. MapName and
				// mapName0 strip only the extension, so "vtBerlin.map" gives MapNickName=Berlin
				// but MapName=vtBerlin.
				var mapName = removeVt(mapFile);
				
				wtr.println("Version=9");
				wtr.println("MapInfo=free_vt");
				wtr.println("DisableDemoMode=true");
				wtr.println("Is3dAllowed=false");
				wtr.println("MapDescription=Vektorkarte " + mapName);
				wtr.println("MapRelatedName=");
				wtr.println("MapNickName=" + mapName);
				wtr.println("mapSizeMB=" + fileSizeMB);
				wtr.println("MapName=" + pelvabex.io.FileIo.removeExt(mapFile));
				wtr.println("mapType0=1:1");
				wtr.println("mapName0=" + pelvabex.io.FileIo.removeExt(mapFile));
			}
		}
		/// <summary>
		/// Prints the same descriptor lines as WriteMapInfoIo and has the same constructors, but
		/// createAtlasFile builds WriteMapInfoIo instead.
		/// </summary>
		public class FileIo__2 : pelvabex.io.FileIo
		{
			private long fileSizeMB;
			private string mapFile;

			public FileIo__2(string p0, long fileSizeMB, string mapFile) 
			: base(p0)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public FileIo__2(string p0, int p1, long fileSizeMB, string mapFile) 
			: base(p0, p1)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public FileIo__2(string p0, int p1, int p2, long fileSizeMB, string mapFile) 
			: base(p0, p1, p2)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public FileIo__2(string p0, int p1, object p2, long fileSizeMB, string mapFile) 
			: base(p0, p1, p2)
			{
				this.fileSizeMB = fileSizeMB;
				this.mapFile = mapFile;
			}
			public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
			{
				var wtr = new java.io.PrintStream(ostream);
				
				var mapName = removeVt(mapFile);
				
				wtr.println("Version=9");
				wtr.println("MapInfo=free_vt");
				wtr.println("DisableDemoMode=true");
				wtr.println("Is3dAllowed=false");
				wtr.println("MapDescription=Vektorkarte " + mapName);
				wtr.println("MapRelatedName=");
				wtr.println("MapNickName=" + mapName);
				wtr.println("mapSizeMB=" + fileSizeMB);
				wtr.println("MapName=" + pelvabex.io.FileIo.removeExt(mapFile));
				wtr.println("mapType0=1:1");
				wtr.println("mapName0=" + pelvabex.io.FileIo.removeExt(mapFile));
			}
		}	
	}
}
