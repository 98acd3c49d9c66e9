/*
 * Callback receiving the old and the new DirectoryItem of a storage choice.
 */
using pelvabex.util;

namespace pelvabex.apps.navBrowser {
    public interface IStorageChosen {
        void onStorageChosen(DirectoryItem oldDir, DirectoryItem newDir);
    }
}
