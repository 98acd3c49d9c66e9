namespace shared.valderen.appcmd
{
    /// <summary>
    /// Thrown by a command that cannot run for a reason the user should read (no track open...);
    /// the caller shows the info as a message instead of an error.
    /// </summary>
    public class AppCommandDisplayInfoException : System.Exception
    {
        public string mInfo;

        public AppCommandDisplayInfoException(string info) : base(info)
        {
            mInfo = info;
        }

        public virtual string getInfo()
        {
            return mInfo;
        }
    }
}
