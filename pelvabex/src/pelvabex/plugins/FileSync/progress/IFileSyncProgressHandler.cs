/*
 * Declares an operation exposing canCancel and cancel, plus a per-item progress callback.
 */
namespace pelvabex.plugins.FileSync.progress
{ 
    public interface IFileSyncOperation
    {
        bool canCancel();

        void cancel();
    }

    public interface IFileSyncProgressHandler
    {
        void progressCurrentItem(FileSyncProgressInfo progressInfo);
    }
}
