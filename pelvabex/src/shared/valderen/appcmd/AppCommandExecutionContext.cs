namespace shared.valderen.appcmd
{
    /// <summary>
    /// What a command runs with: the application and the object it was called on (a track, a
    /// property listener...), which may be null.
    /// </summary>
    public class AppCommandExecutionContext : java.lang.ObjectJava
    {
        public object mApplicationContext;
        public object mContext;

        public AppCommandExecutionContext(object applicationContext, object context)
        {
            mApplicationContext = applicationContext;
            mContext = context;
        }

        public virtual object getApplicationContext()
        {
            return mApplicationContext;
        }

        public virtual object getContext()
        {
            return mContext;
        }
    }
}
