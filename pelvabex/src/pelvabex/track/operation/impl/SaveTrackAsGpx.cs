/*
 * Exports a stored .trk track as GPX. executeOperation accepts only paths ending in .trk, starts
 * the progress ticker and queues a SaveAsGpxTask. The task's init loads the file without filtering
 * and passes it to TrackExporterGpx.saveGPX. Its show stops the ticker, resets the layer canvas
 * and reopens the track display.
 */
using System;
using java.lang;

using pelvabex.track;
using shared.valderen.track;
using pelvabex.gui;
using shared.valderen.lang;

using pelvabex.apps.common;

using shared.valderen.util;

using shared.valderen.track.importexport;
using pelvabex.util;

namespace pelvabex.track.operation.impl {
  public class SaveTrackAsGpx : ATrackOperation {
    public SaveTrackAsGpx () : base (HelpInfo.HelpTrackOperations_StoreAsGpx, 
                                     TrackOperationVisibility.OpenTrackMenu) { }
    
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");
      
      // Works from the path, so even a loaded Track is read again from disk and changes held only
      // in memory are not exported.
      string fn = track.getTrackPath ();
      ObjectCheck.check (StringEx.endsWith (fn, ".trk"), "Only TRK files supported.");
      GuiMaster.startProgressAnimationTicker (true, StringTable.mTrackDlg_StoreAsGPXProg);
      //cursor cleared later, after everything's been redisplay()ed
      Executor.exec (new SaveAsGpxTask(fn, app));
    }
    
    public class SaveAsGpxTask : UITask {
      string fn; IApplication app;
      public SaveAsGpxTask(string fn, IApplication app){
        this.fn = fn;
        this.app = app;
      }
      public SaveAsGpxTask(bool p0, string fn, IApplication app) : base(p0){
        this.fn = fn;
        this.app = app;
      }
      public override void init() { 
        Track track = Track.loadTrackNoFiltering (TrackParameterFactory.getInstance().getParameters (), fn);
        new TrackExporterGpx().saveGPX (track);
      }
      public override void show() { 
        GuiMaster.startProgressAnimationTicker (false, StringTable.mTrackDlg_StoreAsGPXProg);
        // Redisplays the canvas and the track view after the export, in the same way as AddTrack.
        GuiMaster.setLayerCanvasDisplay ();
        app.getTrack().reopenTrackGuiApp ();
      }
    }
  }
}
