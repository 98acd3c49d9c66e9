/*
 * Offers a track operation, listed for tracks on disk, that lets the user pick a new sport
 * activity type for a track. Executing it opens a selection dialog preselected with the track's
 * current type. Choosing a type hands a SetActivityTypeAction to the base class's asynchronous
 * track handling, which changes the type through TrackUtil.
 */
using shared.valderen.calories.config;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.util;

using pelvabex.apps.common;
using pelvabex.gui.widget;

namespace pelvabex.track.operation.impl {
public class ChangeSportActivityType : ATrackOperation {
  public ChangeSportActivityType() : base(HelpInfo.HelpTrackOperations_ChangeActivity, new TrackOperationVisibility[]{TrackOperationVisibility.VisibleInTrackListForTracksOnDisk}, true) {
  }
  public override void executeOperation(IApplication app, TrackNameOrTrack nameOrTrack) {
    Track track = nameOrTrack.getTrack();
    new ActivityTypeSelection(track.getActivityType(), track, app, this).showDisplayable(null);
  }
  public class ActivityTypeSelection : SportActivityTypeSelection {
    private Track track;
    private IApplication app;
    private ChangeSportActivityType This_xx_ChangeSportActivityType_0;
    public ActivityTypeSelection(SportActivityType p0, Track track, IApplication app, ChangeSportActivityType This_xx_ChangeSportActivityType_0) : base(p0) {
      this.track = track;
      this.app = app;
      this.This_xx_ChangeSportActivityType_0 = This_xx_ChangeSportActivityType_0;
    }
    /// <summary>
    /// Runs when the user picks a type, passing along the track and application captured when the
    /// dialog was opened.
    /// </summary>
    public override void onSportActivityTypeSelected(SportActivityType activityType) {
      This_xx_ChangeSportActivityType_0.changeSportActivityTypeAsync(app, this.track, activityType);
    }
  };
  public virtual void changeSportActivityTypeAsync(IApplication app, Track track, SportActivityType activityType) {
    this.doWithTrackAsync(app, track, new SetActivityTypeAction(track, activityType));
  }
  /// <summary>
  /// Carries the track and the chosen type until the asynchronous run calls apply.
  /// </summary>
  public class SetActivityTypeAction : IAction1Throw<Track> {
    private Track track;
    private SportActivityType activityType;
    public SetActivityTypeAction(Track track, SportActivityType activityType) {
      this.track = track;
      this.activityType = activityType;
    }
    public virtual void apply(Track p1) {
      TrackUtil.changeSportActivityType(track, activityType);
    }
  };
}
}
