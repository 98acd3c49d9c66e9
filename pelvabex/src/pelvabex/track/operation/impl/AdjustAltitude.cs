/*
 * Replaces the altitudes of a stored .trk track with values from the default elevation model and
 * writes the file back. executeOperation rejects other paths, starts the progress ticker and
 * queues an AdjustAltitudeTask. The task's init loads the file without filtering, adjusts the
 * altitudes and saves the track, and its show stops the ticker.
 */
using System;
using java.lang;

using shared.valderen.track;
using shared.valderen.lang;
using pelvabex.gui;

using pelvabex.apps.common;
using shared.valderen.util;
using pelvabex.util;
using valderen.elevation;

namespace pelvabex.track.operation.impl {
  public class AdjustAltitude : ATrackOperation {
    public AdjustAltitude () : base (HelpInfo.HelpTrackOperations_AdjustAltitude, TrackOperationVisibility.OpenTrackMenu) {}
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");
    
      // Only the path is used, so even when a Track object is given, the file on disk is what gets
      // changed.
      string fn = track.getTrackPath ();
      ObjectCheck.check (StringEx.endsWith (fn, ".trk"), "Only TRK files supported.");
      GuiMaster.startProgressAnimationTicker (true, StringTable.mTrackDlg_ProcessProg);
      //cursor cleared later, after everything's been redisplay()ed
      Executor.exec (new AdjustAltitudeTask(fn));
    }
    
    public class AdjustAltitudeTask : UITask {
      string fn;
      public AdjustAltitudeTask(string fn){
        this.fn = fn;
      }
      public AdjustAltitudeTask(bool p0, string fn) : base(p0){
        this.fn = fn;
      }
      public override void init() { 
        Track track = Track.loadTrackNoFiltering (TrackParameterFactory.getInstance().getParameters (), fn);
        track.adjustAltitudeWithModel (Elevations.getDefaultModel());
        track.save (4);
      }
      public override void show() { 
        GuiMaster.startProgressAnimationTicker (false, StringTable.mTrackDlg_ProcessProg);
      }
    }
  }
}
