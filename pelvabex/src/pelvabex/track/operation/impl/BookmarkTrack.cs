/*
 * Adds a track to the bookmarks through HistoryFolderUtil. It uses the Track object when one is
 * given and otherwise a TrackEntry built from the file path.
 */
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.track;
using pelvabex.apps.common;
using shared.valderen.appcmd;

using pelvabex.history;

namespace pelvabex.track.operation.impl {
  /// <summary>
  /// Registers the file given or the current recorded file to be added to the bookmarks
  /// </summary>
  public class BookmarkTrack : ATrackOperation {
    /// <summary>
    /// Offered in both the current-track menu and the open-track menu.
    /// </summary>
    public BookmarkTrack () : base (HelpInfo.HelpTrackOperations_Bookmark, 
                                    new TrackOperationVisibility[]{TrackOperationVisibility.CurrentTrackMenu,
                                                                  TrackOperationVisibility.OpenTrackMenu}) {}
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");          
      if (track.getTack() != null) {
        new HistoryFolderUtil(Application.getInstance().getBookmarkManager()).addBookmarkToFolder(track.getTack());
      } else {
        // A closed track has only its path, so the path is wrapped in a TrackEntry.
        new HistoryFolderUtil(Application.getInstance().getBookmarkManager()).addBookmarkToFolder(new TrackEntry(track.getTrackPath()));
      }
    }
  }
}
