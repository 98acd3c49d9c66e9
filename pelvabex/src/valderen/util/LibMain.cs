using shared.valderen.util;

namespace valderen.util
{
    /// <summary>
    /// Holds the context the host hands the shared library at start (icons, settings, folders,
    /// services). getContext is null until init has run.
    /// </summary>
    public class LibMain : java.lang.ObjectJava
    {
        public static ILibInitContext mContext;

        public static void init(ILibInitContext context)
        {
            mContext = context;
        }

        public static ILibInitContext getContext()
        {
            return mContext;
        }
    }
}
