using System;
using java.lang;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.track;
using pelvabex.apps.common;
using shared.valderen.appcmd;


namespace pelvabex.track.operation {
/// <summary>
/// Abstraction layer for adding additional track operations. 
/// Instanceiate a subclass of this class and call register () of the AppCommandManager
/// </summary>
public abstract class ATrackOperation : AppCommand {

  
  /// <summary>
  /// A null or empty array means the operation is shown in every context, as shouldDisplay checks.
  /// </summary>
  public TrackOperationVisibility[] trackOperationVisibilities;

  /// <summary>
  /// Registered as hidden, so these commands appear only through the track operation lists and not
  /// in the general command UI.
  /// </summary>
  public ATrackOperation (HelpInfo helpInfo, params TrackOperationVisibility[] visibilities) : base(helpInfo, AppCommandVisibility.Hidden){
    trackOperationVisibilities = visibilities;
  }
  
  public ATrackOperation (HelpInfo helpInfo, TrackOperationVisibility visibility) : this(helpInfo, new TrackOperationVisibility[]{visibility}){} 

  public ATrackOperation (HelpInfo helpInfo) : this (helpInfo, null){ } 
  
  public abstract void executeOperation (IApplication app, TrackNameOrTrack track);

  /// <summary>
  /// Whether the operation works on this platform; only supported ones are registered.
  /// </summary>
  public virtual bool isSupported() {
    return true;
  }
  
  /// <summary>
  /// Executes the track operation 
  /// </summary>
  /// <param name="context">Context, needs to be the IApplication</param>
  /// <param name="cmd">Parameter is ignored</param>
  public override object execute (AppCommandExecutionContext context, IAppCommand cmd) {
    if (context==null) {
      throw new Exception ("Execution context must not be null!");
    }

    IApplication app = (IApplication) context.getApplicationContext();
    
    if (app == null) {
      throw new Exception ("Context is not of type IApplication?");
    }
    
    // An explicit TrackNameOrTrack in the context wins; otherwise the operation applies to the
    // track currently open in the app.
    if (context.getContext() != null && context.getContext() is TrackNameOrTrack) {
      TrackNameOrTrack trackNameOrTrack = (TrackNameOrTrack) context.getContext();
      // At least one of the track or the file must be set, or the operation would have nothing to
      // work on.
      if (trackNameOrTrack.getTack() == null && trackNameOrTrack.getTrackFile() == null) {
        throw new Exception("Invalid TrackNameOrTrack!");
      }
      executeOperation(app, (TrackNameOrTrack) context.getContext());
    } else {
      Track track = app.getTrack().getOpenedTrackApp ();
      if (track == null) {
        // This exception type carries a user-facing message shown when no track is open.
        throw new AppCommandDisplayInfoException(StringTable.mMapDownlNoTrack);
      }
      executeOperation (app, new TrackNameOrTrack (track));
    } 
    return null;
  }
  
  /// <summary>
  /// Determines wether an operation should be displayed in a specific context
  /// </summary>
  public virtual bool shouldDisplay(TrackOperationVisibility  visibility){
    if (trackOperationVisibilities == null || trackOperationVisibilities.Length == 0){
      return true;
    }
    foreach (TrackOperationVisibility v in trackOperationVisibilities){
      if (v == visibility){
        return true;
      }
    }
    return false;
  }
  
  public override bool canExecute () {
    IApplication app = Application.getInstance();
    // Only executable while a track is open, even when a file is passed through the context.
    return (app != null && app.getTrack() != null && app.getTrack().getOpenedTrackApp() != null);
  }
}
}
