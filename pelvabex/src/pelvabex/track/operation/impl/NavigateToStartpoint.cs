/*
 * Starts navigation to the first point of a track through the platform navigation service. The
 * operation is supported only when such a service exists.
 */
using System;
using java.lang;
using shared.valderen.track;
using shared.valderen.lang;
using platform.services;
using pelvabex.history;

using pelvabex.apps.common;

using shared.valderen.util;
using shared.valderen.services;

namespace pelvabex.track.operation.impl {
  public class NavigateToStartpoint : ATrackOperation {
    public NavigateToStartpoint () : base (HelpInfo.HelpTrackOperations_NavigateToStartPoint, new TrackOperationVisibility[]{TrackOperationVisibility.CurrentTrackMenu,
                                                                   TrackOperationVisibility.CurrentRecordingTrackMenu}) {
                                                                   }
    public override void executeOperation (IApplication app, TrackNameOrTrack track) {
      // This works only for a TrackNameOrTrack that holds a Track object. A path alone, a track
      // with zero points or a missing service each end in an exception.
      if (track.getTack() != null) {
        if (track.getTack ().getTrackPointCount () > 0) {
          TrackPoint p = track.getTack().getTrackPoint (0);
          INaviService naviService = ServiceManager.me ().getNaviService ();
          if (naviService != null) {
            // The point at index 0 is the destination; the first argument is passed as null.
            naviService.startNavigation (null, p);
          } else {
            throw new Exception ("Navigation wird nicht unterstützt!");
          }
        } else {
          throw new Exception ("Track is empty!");
        }
      }else{
        throw new Exception ("Not Track is opened!");
      }      
    }
    
    /// <summary>
    /// Makes registerTrackOperations and getOperations skip this operation when no navigation
    /// service is present.
    /// </summary>
    public override bool isSupported () {
      return ServiceManager.me ().getNaviService () != null;
    }
    
    
  }
}
