namespace shared.valderen.io
{
    /// <summary>
    /// Resolves a named application folder (such as "tracks" or "maps") to its absolute path or
    /// url; null when the folder is unknown.
    /// </summary>
    public interface IAbsoluteDirectoryPathProvider
    {
        string getDirectory(string folder);
    }
}
