/*
 * Registers a mirror operation for the open-track and current-track menus that runs its work on a
 * MirrorTrackTask through Executor instead of the calling thread. The task's init mirrors the
 * track and opens the reloaded copy, while show stops the progress ticker that init started and
 * logs any error left in mErr.
 */
using java.lang;
using shared.valderen.track;
using shared.valderen.lang;
using platform.services;
using pelvabex.history;

using pelvabex.apps.common;
using pelvabex.gui;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.track.operation.impl {
  /// <summary>
  /// Mirrors the track, then reloads it from its name and opens the reloaded copy.
  /// </summary>
  public class MirrorTrack : ATrackOperation {
    public MirrorTrack () : base (HelpInfo.HelpTrackOperations_Mirror, new TrackOperationVisibility[]{TrackOperationVisibility.OpenTrackMenu,
                                                                   TrackOperationVisibility.CurrentTrackMenu}) {}
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");
      //call own thread
       Executor.exec (new MirrorTrackTask(track, app));
    }
    
    public class MirrorTrackTask : UITask {
      TrackNameOrTrack track; IApplication app;
      public MirrorTrackTask(TrackNameOrTrack track, IApplication app){
        this.track = track; this.app = app;
      }
      public MirrorTrackTask(bool p0, TrackNameOrTrack track, IApplication app) : base(p0){
        this.track = track; this.app = app;
      }
      public override void init() { 
        app.getGui().startProgressAnimationTicker(true, StringTable.mLoadTrack);
        // A file-only track is loaded from its path first, while an in-memory track, which may be
        // the one currently open, is mirrored in place.
        Track track2Add = (track.getTack() == null) ? Track.loadTrack (TrackParameterFactory.getInstance().getParameters(false,false), track.getTrackPath()) : track.getTack();
        track2Add.mirror ();
        // Reloading by name assumes mirror() wrote the result back to the same file.
        Track mirroredTrack = Track.loadTrack (TrackParameterFactory.getInstance().getParameters (false, true), track2Add.getName());
        // The reloaded copy, not track2Add, is opened, so the app ends up holding a freshly loaded
        // object.
        app.getTrack().openTrackApp (mirroredTrack, true, OpenTrackReason.ByUserDirectly);
      }
      public override void show() { 
        app.getGui().startProgressAnimationTicker(false, StringTable.mLoadTrack);
        // An error from init is only logged here, so a failed mirror leaves the previously open
        // track as it was.
        if (mErr != null) {
          Log.logError (StringTable.mError_0096, mErr);
        }
      }
    }
    
    
  }
}
