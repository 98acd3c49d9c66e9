namespace shared.valderen.io
{
    /// <summary>
    /// The server holds a newer version of a file than the one asked for (its "fileversion" header
    /// is higher), so the local copy and the map list that names it are out of date.
    /// </summary>
    public class InvalidFileVersionException : java.io.IOException
    {
        public string mFile;
        public int mExpectedVersion;
        public int mFoundVersion;

        public InvalidFileVersionException(string file, int expectedVersion, int foundVersion)
            : base("File version of \"" + file + "\" is " + foundVersion + ", expected " + expectedVersion + "!")
        {
            mFile = file;
            mExpectedVersion = expectedVersion;
            mFoundVersion = foundVersion;
        }
    }
}
