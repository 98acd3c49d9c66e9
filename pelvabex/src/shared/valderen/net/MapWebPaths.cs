/*
 * Maps request paths to one of three targets: a cached file under the net maps folder, an entry
 * inside the map's .pk2 pack, or a remote HTTP URL. The constructor creates both per-map folders
 * first. Every path builder shares mapName and the two root folders, and font paths are normalised
 * through getFontFile.
 */
using java.util.zip;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.net
{
public class MapWebPaths : java.lang.ObjectJava
{
	public string mapName;
	public string mapDir;
	public string mapNetDir;

	public MapWebPaths(string mapName)
	{
		this.mapName = mapName;

		var main = global::valderen.util.LibMain.getContext().getApplicationDir();
		var mapDir = main + "maps";
		var mapNetDir = main + "net/maps";

		// Each folder is checked again after creation; if it is still missing, the constructor
		// throws and server construction stops.
		var dir = mapDir + "/" + mapName + "/";

		if (!FileIo.exists(dir))
		{
			FileIo.createDirectoryRecursive(dir);
			if (!FileIo.exists(dir))
			{
				throw new System.Exception("no map Dir");
			}
		}

		dir = mapNetDir + "/" + mapName + "/";

		if (!FileIo.exists(dir))
		{
			FileIo.createDirectoryRecursive(dir);
			if (!FileIo.exists(dir))
			{
				throw new System.Exception("no netmap Dir");
			}
		}

		this.mapDir = mapDir;
		this.mapNetDir = mapNetDir;
	}

	public virtual string getPkPath()
	{
		// looks like: "/maps/world-bayern/world-bayern.pk2"
		return this.mapDir + "/" + this.mapName + "/" + this.mapName + ".pk2";
	}

	public virtual string[] getPkFiles()
	{
		string dir = this.mapDir + "/" + this.mapName + "/";
		VectorNS<string> files = new VectorNS<string>();

		javax.microedition.io.file.FileConnection fc = (javax.microedition.io.file.FileConnection)javax.microedition.io.Connector.open(dir,
			javax.microedition.io.Connector.READ);

		if ((fc != null) && fc.isDirectory())
		{
			java.util.Enumeration<string> e = fc.list();

			while (e.hasMoreElements()) {
				string n = e.nextElement();

				// Keeps a .pk2 file unless the character two places before the extension is an
				// underscore, so world.pk2 is listed but world_a.pk2 is skipped.
				if (n.EndsWith(".pk2") && n[n.Length - 6] != '_')
				{
					files.add(dir + n);
				}
			}
		}

		return files.toArray<string>(new string[files.size()]);
	}

	/**
	 * @param path
	 *
	 * @return String referencing the file requested by the client
	 */
	public virtual string getFilePkPath(string path)
	{
		// Uses the first occurrence of mapName. With mapName world, /maps/world/data/1/2/3.pbf
		// keeps /data/1/2/3.pbf, which is appended to getPkPath to point inside the pack.
		int lastIndexOf = path.IndexOf(mapName);
		var webSubPath = lastIndexOf != -1 ? path.Substring(lastIndexOf + mapName.Length) : path;
		string fullFilePath = getPkPath() + getFontFile(webSubPath);

		return fullFilePath;
	}

	/**
	 * @param path
	 *
	 * @return String referencing the file requested by the client
	 */
	public virtual string getFilePath(string path)
	{
		int lastIndexOf = path.IndexOf("maps/");
		// Offset 4 keeps the slash after maps, so /maps/world/x.png becomes /world/x.png under
		// mapNetDir; a path without maps/ gets /mapName prefixed.
		var webSubPath = lastIndexOf != -1 ? path.Substring(lastIndexOf+4) : ("/" + mapName + path);
		string fullFilePath = getFontFile(mapNetDir + webSubPath);

		return fullFilePath;
	}

	public virtual string getFontFile(string path)
	{
		if (path.Contains("fonts")) {
			// Applies getDirectoryFromPath twice and keeps the file name, then rebuilds the path
			// with a Bold, Italic, Semibold or Regular folder, checked in that order; a path
			// matching none of them is returned unchanged.
			string dir = FileIo.getDirectoryFromPath(FileIo.getDirectoryFromPath(path));
			string file = FileIo.getFileFromPath(path);

			if (path.Contains("Bold")) {
				return dir + "/Bold/" + file;
			}
			else if (path.Contains("Italic")) {
				return dir + "/Italic/" + file;
			}
			else if (path.Contains("Semibold")) {
				return dir + "/Semibold/" + file;
			}
			else if (path.Contains("Regular")) {
				return dir + "/Regular/" + file;
			}
		}

		return path;
	}

	public virtual string getMapAndDecodedUrl(string path)
	{
		bool isNetFile = path.StartsWith("/net");
		bool isPbfFile = path.EndsWith("pbf");
		bool hasDataDir = path.Contains("data");
		bool hasFontDir = path.Contains("fonts");

		// Paths under /net go to the external host without a port. pbf data or font requests are
		// redirected into its /net/maps tree. Everything else goes to the external host and port.
		if (isNetFile) {
			return "http://" + SimpleMapWebServer.SERVER_EX_IP + path;
		}
		else if (isPbfFile && (hasDataDir || hasFontDir))
		{
			return "http://" + SimpleMapWebServer.SERVER_EX_IP + "/net/maps/"
				+ mapName + getFontFile(path);
		}

		return "http://" + SimpleMapWebServer.SERVER_EX_IP + ":" + SimpleMapWebServer.SERVER_EX_PORT + path;
	}

	public virtual string getContentType(string path)
	{
		// extract file extension from path
		int pos = path.LastIndexOf(".");

		if (pos != -1)
		{
			string ext = path.Substring(pos);

			return SimpleMapWebServer.MIME_TYPES.get(ext);
		}

		return null;
	}

	public virtual bool typeHasCompression(string path)
	{
		return path.EndsWith("pbf") && path.Contains("data");
	}

	public virtual string convertServerIP(string line)
	{
		// The host-with-port form must be replaced first; replacing the bare host first would
		// leave the external port trailing after the local host and port.
		line = line.Replace(SimpleMapWebServer.SERVER_EX_IP_PORT, SimpleMapWebServer.SERVER_IP_PORT);
		return line.Replace(SimpleMapWebServer.SERVER_EX_IP, SimpleMapWebServer.SERVER_IP_PORT);
	}
}
}
