namespace shared.valderen.io
{
	/// <summary>
	/// A file from the server is of a newer version than the map that asks for it knows; the
	/// callers then offer to reload the net maps.
	/// </summary>
	public class InvalidFileVersionException : java.io.IOException
	{
		public string mFile;
		public int mExpectedVersion;
		public int mFileVersion;

		public InvalidFileVersionException(string file, int expectedVersion, int fileVersion)
			: base("File version " + fileVersion + " of " + file + ", expected " + expectedVersion)
		{
			mFile = file;
			mExpectedVersion = expectedVersion;
			mFileVersion = fileVersion;
		}
	}
}
