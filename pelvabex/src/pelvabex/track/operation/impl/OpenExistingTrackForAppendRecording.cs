using System;
using java.lang;

using pelvabex.track;
using shared.valderen.track;
using pelvabex.gui;
using shared.valderen.lang;

using pelvabex.apps.common;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.track.operation.impl {
  /// <summary>
  /// This command records a new track based on a the given track - so that there is no track gap bweween the new recording and old track
  /// </summary>
  public class OpenExistingTrackForAppendRecording : ATrackOperation {
    public OpenExistingTrackForAppendRecording () : base (HelpInfo.HelpTrackOperations_AppendTrack, 
                                                          TrackOperationVisibility.OpenTrackMenu) { }
    
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");
      
      string fn = track.getTrackPath ();
      ObjectCheck.check (StringEx.endsWith (fn, ".trk"), "Only TRK files supported.");
      GuiMaster.startProgressAnimationTicker (true, StringTable.mTrackDlg_ProcessProg);
      //cursor cleared later, after everything's been redisplay()ed
      Executor.exec (new ReopenTrackTask(fn, app));
    }
    
    /// <summary>
    /// Reopens a TRK file for recording so that new points continue the same track.
    /// </summary>
    public class ReopenTrackTask : UITask {
      string fn; IApplication app;  public Track track;
      public ReopenTrackTask(string fn, IApplication app){
        this.fn = fn;
        this.app = app;
      initMembers();
      }
      public ReopenTrackTask(bool p0, string fn, IApplication app) : base(p0){
        this.fn = fn;
        this.app = app;
      initMembers();
      }
      void initMembers() {
        this.track = null;
      }
      public override void init() { 
        this.track = Track.loadTrack (TrackParameterFactory.getInstance().getParameters(true, false), fn);
        // The new segment starts in stopped state, so no points go into it until recording
        // actually runs.
        track.startSegment (false); //start a new segment in stopped state
        // The false argument keeps the stopped segment instead of emptying it.
        app.getTrack().startRecordTrackApp (track,false); // start record new segment (do not empty segment because its stopped)
      }
      public override void show() { 
        if (mErr != null) {
          Log.logError (StringTable.mError_0096, mErr);
        }
        GuiMaster.startProgressAnimationTicker (false, StringTable.mTrackDlg_ProcessProg);
      }
    }
  }
}
