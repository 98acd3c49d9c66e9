/*
 * Turns a point of interest, a track or a tour item into a history entry and files it as a
 * bookmark in a folder the user picks. Every overload ends in addBookmarkToFolder(IHistoryEntry).
 * That method queues a runnable through the display's callSerially, so the folder selector opens
 * later on the user interface thread and not inside the caller. Once a folder is chosen, the
 * selector view makes it the manager's current folder and then adds the entry, which also saves
 * the history file.
 */
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.mapobject;
using shared.valderen.track.tour;
using shared.valderen.track;
using pelvabex.track.tour;

namespace pelvabex.history {
    public class HistoryFolderUtil : java.lang.ObjectJava {
        public IHistoryManager bookmarkManager;
        public HistoryFolderUtil(IHistoryManager bookmarkManager) {
            this.bookmarkManager = bookmarkManager;
        }
        public virtual void addBookmarkToFolder(Poi poi) {
            // A point whose meta info is a tour item is stored as a tour entry. Any other point,
            // including one with no meta info, becomes a location entry built from its name and
            // coordinate.
            if (poi.getMetaInfo() != null && poi.getMetaInfo() is TrackItem) {
                addBookmarkToFolder((TrackItem)poi.getMetaInfo());
                return;
            }
            addBookmarkToFolder(new LocationEntry(poi.getName(), poi.getPosition().getCoordinate()));
        }
        public virtual void addBookmarkToFolder(Track track) {
            addBookmarkToFolder(new TrackEntry(track.getName()));
        }
        public virtual void addBookmarkToFolder(TrackItem tour) {
            addBookmarkToFolder(new TourEntry(tour.mUrl));
        }
        public virtual void addBookmarkToFolder(IHistoryEntry bookmarkEntry) {
            javax.microedition.lcdui.Display.getDisplay(null).callSerially(new AddBookmarkToFolderRunnable(bookmarkEntry, this));
        }
        public virtual void addBookmarkToFolderInternal(IHistoryEntry bookmarkEntry) {
            new AddToFolderSelectorView(bookmarkManager, bookmarkEntry, this).showDisplayable(null);
        }
        public class AddBookmarkToFolderRunnable : java.lang.Runnable {
            private IHistoryEntry bookmarkEntry;
            private HistoryFolderUtil This_xx_HistoryFolderUtil_0;
            public AddBookmarkToFolderRunnable(IHistoryEntry bookmarkEntry, HistoryFolderUtil This_xx_HistoryFolderUtil_0) {
                this.bookmarkEntry = bookmarkEntry;
                this.This_xx_HistoryFolderUtil_0 = This_xx_HistoryFolderUtil_0;
            }
            public virtual void run() {
                This_xx_HistoryFolderUtil_0.addBookmarkToFolderInternal(bookmarkEntry);
            }
        }
        public class AddToFolderSelectorView : HistoryFolderSelectorView {
            private IHistoryEntry bookmarkEntry;
            private HistoryFolderUtil This_xx_HistoryFolderUtil_0;
            public AddToFolderSelectorView(IHistoryManager p0, IHistoryEntry bookmarkEntry, HistoryFolderUtil This_xx_HistoryFolderUtil_0) : base(p0) {
                this.bookmarkEntry = bookmarkEntry;
                this.This_xx_HistoryFolderUtil_0 = This_xx_HistoryFolderUtil_0;
            }
            public override void onFolderSelected(FolderEntry folder) {
                if (folder != null) {
                    // Order matters here. add files non-folder entries into the manager's current
                    // folder, so the chosen folder must be made current first. setCurrentFolder
                    // also adds a folder that the root does not list yet. The current folder stays
                    // changed after the bookmark is stored.
                    This_xx_HistoryFolderUtil_0.bookmarkManager.setCurrentFolder(folder);
                    This_xx_HistoryFolderUtil_0.bookmarkManager.add(bookmarkEntry);
                    return;
                }
                // With a null folder nothing is stored, and only an error is logged.
                Log.logError(StringTable.mError_0184);
            }
        }
    }
}
