/*
 * Registers the built-in track operations with a command manager and later presents them as a
 * menu. registerTrackOperations adds each supported operation to the manager. getOperations reads
 * every registered command back, keeps the ATrackOperation instances that are supported and
 * visible in a given context, and orders them by help id. showTrackOperations fills a list with
 * those operations. The list's execution context carries the chosen TrackNameOrTrack, so
 * ATrackOperation.execute receives that track instead of the opened one.
 */
using System;
using java.lang;

using shared.valderen.track;
using shared.valderen.appcmd;

using shared.valderen.util;
using shared.valderen.track.importexport;

using platform.services;

using pelvabex.util;

using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.history;
using pelvabex.track.operation.impl;
using shared.valderen.lang;




namespace pelvabex.track.operation {
/// <summary>
/// Contains usefull methods for registering new track operations
/// </summary>
public class TrackOperationsUtil : ObjectJava {

    /// <summary>
    /// Holds the list most recently shown by showTrackOperations; each call replaces it.
    /// </summary>
    public static AppCommandExecutionList trackOperationsView;
  
  /// <summary>
  /// Helper method that registers all local and user defined track operations
  /// </summary>
  /// <param name="cmdManager">command manager to register track commands at</param>
  public static void registerTrackOperations (IAppCommandManager cmdManager) {
    
    
    // Operations whose isSupported returns false are left out, for example NavigateToStartpoint
    // when no navigation service exists.
    ATrackOperation[] trocs = { 
      new AdjustAltitude (),  
      new BookmarkTrack (), 
      new MirrorTrack (), 
      new AddTrack (), 
      new NavigateToStartpoint (), 
      new OpenExistingTrackForAppendRecording(), 
      new SaveTrackAsGpx(), 
      new SendTrackTo(), 
      new ShowTrackInfo()}; // add here!!!

    // A null manager registers nothing and does not throw.
    if (cmdManager != null) {
      foreach (ATrackOperation troc in trocs) {
        if (troc.isSupported()) {
          // register operation
          try {
            // A failure is logged and the loop goes on, so one failing operation does not stop the
            // rest from being registered.
            cmdManager.registerAppCommand(troc);
          } catch (Exception e) {
            Log.logErrorNoUi("Register track operation failed '" + troc + "'", e);
          }
        }
      }
    }   
  }
  
  /// <summary>
  /// Creates an array of track operation commands that may be executed in a given context
  /// </summary>
  /// <param name="app">Application</param>
  /// <param name="visibility">context that operations are in</param>
  public static ATrackOperation[] getOperations (IApplication app, TrackOperationVisibility visibility) {
    VectorNS<ATrackOperation> opsVector = new VectorNS<ATrackOperation> ();
    
    foreach (IAppCommand cmd in app.getAppCommandManager ().getAllAppCommands ()) {
      if (cmd is ATrackOperation) {
        ATrackOperation troc = (ATrackOperation) cmd;
        // shouldDisplay accepts an operation that lists no visibilities in every context.
        if (troc.isSupported () && troc.shouldDisplay (visibility)) {
          opsVector.add (troc);
        }
      }
    }
    // Sorting by help id gives a fixed menu order that does not depend on registration order.
    opsVector.sort(new HelpIdComparator());
    
    return opsVector.toArray (new ATrackOperation[opsVector.size ()]);
  }
  
  public class HelpIdComparator : IComparator {
    public virtual int compare (object o1, object o2){
      if (o1 is ATrackOperation && o2 is ATrackOperation){
        ATrackOperation troc1 = (ATrackOperation) o1;
        ATrackOperation troc2 = (ATrackOperation) o2;
        // Ascending by help id: ids 3 and 7 give -4, so the id-3 operation comes first. Any pair
        // that is not two ATrackOperation objects compares as equal.
        return troc1.getHelpInfo ().getId () - troc2.getHelpInfo ().getId ();
      }
      return 0;
    }
  }
  
  
  public static void showTrackOperations (IApplication app, TrackOperationVisibility visibility, TrackNameOrTrack trackOrName){
    // The context pairs the application with trackOrName. ATrackOperation.execute uses it when it
    // is a valid TrackNameOrTrack and falls back to the opened track otherwise.
    AppCommandExecutionList list = new AppCommandExecutionList (StringTable.mTrackStatistic_TrackInfo)
    .setExecutionContext(new AppCommandExecutionContext(Application.getInstance(), trackOrName))
    .setIconStyle (Icons.mIconStyleSet.ListsStyle, IconState.Default, IconState.Default);
    
    AppCommand[] trocs = getOperations (Application.getInstance(), visibility);
    trackOperationsView = list.fill (trocs, null);
    trackOperationsView.showDisplayable (null);
     
  }
  }
}
