/*
 * Abstract base with a static Open flag, an mCurAdr field and abstract close.
 */
namespace shared.valderen.io
{
    public abstract class FileDBSem : java.lang.ObjectJava
    {
        public static bool Open = false;

        public long mCurAdr;

        public abstract void close();
    }
}
