using FileInputStream = pelvabex.io.FileInputStream;

namespace shared.valderen.io.pk
{
	/// <summary>
	/// Opens a file inside a ".pk2" package through FileDB, which reads no package contents (the
	/// package layout is described nowhere in the program): a file inside a package answers as
	/// not found (null).
	/// </summary>
	public class Pk2FileRead : java.lang.ObjectJava
	{
		/// <summary>
		/// The file the URL names, opened into stream (or a new one); null when not found. With
		/// network set, the FileDB network mode is asked for.
		/// </summary>
		public static FileInputStream getFile(PkFileUrl url, bool network, FileInputStream stream)
		{
			string name = url.getInnerPath().Length == 0 ? url.getPkfile() : url.getPkfile() + "/" + url.getInnerPath();
			return FileDB.getFile(name, stream, network ? FileDB.MODE_NETWORK : 0);
		}
	}
}
