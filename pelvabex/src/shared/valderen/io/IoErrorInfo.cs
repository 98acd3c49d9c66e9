namespace shared.valderen.io
{
    /// <summary>
    /// Error details a loader hands back to its caller. mHttpErrorCode stays 0 while no HTTP error
    /// happened.
    /// </summary>
    public class IoErrorInfo : java.lang.ObjectJava
    {
        public int mHttpErrorCode;
    }
}
