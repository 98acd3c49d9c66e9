/*
 * Merges another track, given as a loaded Track or as a file path, into the currently opened track
 * and opens the result. executeOperation only checks its arguments and hands an AddTrackTask to
 * Executor. The task's init loads, merges, opens and saves the track. Its show stops the progress
 * ticker started in init, logs any error and redisplays the track.
 */
using java.lang;

using shared.valderen.track;

using shared.valderen.lang;

using pelvabex.apps.common;
using pelvabex.gui;
using shared.valderen.util;
using pelvabex.util;


namespace pelvabex.track.operation.impl {
  public class AddTrack : ATrackOperation {
    public AddTrack () : base (HelpInfo.HelpTrackOperations_Add, TrackOperationVisibility.OpenTrackMenu){
    }
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      ObjectCheck.requireNonNull(app, "Application must not be null!");
      ObjectCheck.requireNonNull(track, "Track must not be null!");
      
      Executor.exec (new AddTrackTask(track, app));
    }
    
    public class AddTrackTask : UITask {
      TrackNameOrTrack track; IApplication app;
      public AddTrackTask(TrackNameOrTrack track, IApplication app){
        this.track = track; this.app = app;
      }
      public AddTrackTask(bool p0, TrackNameOrTrack track, IApplication app) : base(p0){
        this.track = track; this.app = app;
      }
      public override void init() { 
        app.getGui().startProgressAnimationTicker(true, StringTable.mLoadTrack);
        // A TrackNameOrTrack without a Track object is loaded from its path with parameters from
        // the factory.
        Track track2Add = (track.getTack() == null) ? Track.loadTrack (TrackParameterFactory.getInstance().getParameters(false,false), track.getTrackPath()) : track.getTack();
        
        Track testingTrack = Application.getInstance().getTrack().getOpenedTrackApp();
        
        // The added track takes over the opened track's map descriptor before merging, and the
        // opened track is placed first in the merge array.
        track2Add.setMapDescriptor(testingTrack.getMapDescriptor());
        
        Track res = Track.mergeTracks (new Track[] {testingTrack, track2Add});
        // A null merge result leaves the opened track as it was and saves nothing.
        if (res != null) {
          app.getTrack().openTrackApp (res, true, OpenTrackReason.ByUserDirectly);
          res.save (4);
        } 
      }
      public override void show() { 
        app.getGui().startProgressAnimationTicker(false, StringTable.mLoadTrack);
        if (mErr != null) {
          Log.logError (StringTable.mError_0096, mErr);
        }
        GuiMaster.setLayerCanvasDisplay();
        app.getTrack().reopenTrackGuiApp ();
      }
    }
    
    
  }
}
