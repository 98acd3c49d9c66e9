/*
 * Holds a local path and a remote path, set once in the constructor and returned unchanged by the
 * two getters.
 */
namespace shared.valderen.io
{
    public class DualUrl : java.lang.ObjectJava
    {

        public string mLocalPath;
        public string mRemotePath;

        public DualUrl(string localPath, string remotePath)
        {
            mLocalPath = localPath;
            mRemotePath = remotePath;
        }


        public virtual string getLocalPath()
        {
            return mLocalPath;
        }

        public virtual string getRemotePath()
        {
            return mRemotePath;
        }
    }
}
