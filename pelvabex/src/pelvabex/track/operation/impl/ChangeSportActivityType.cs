using shared.valderen.calories.config;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.util;

using pelvabex.apps.common;
using pelvabex.gui.widget;

namespace pelvabex.track.operation.impl {
public class ChangeSportActivityType : ATrackOperation {
  /// <summary>
  /// Offered only in the track list, for tracks stored on disk.
  /// </summary>
  public ChangeSportActivityType() : base(HelpInfo.HelpTrackOperations_ChangeActivity, new TrackOperationVisibility[]{TrackOperationVisibility.VisibleInTrackListForTracksOnDisk}, true) {
  }
  public override void executeOperation(IApplication app, TrackNameOrTrack nameOrTrack) {
    Track track = nameOrTrack.getTrack();
    // The selection dialog starts with the track's current activity type preselected.
    new SportActivityTypeSelection__1(track.getActivityType(), track, app, this).showDisplayable(null);
  }
  public class SportActivityTypeSelection__1 : SportActivityTypeSelection {
    private Track track;
    private IApplication app;
    private ChangeSportActivityType This_xx_ChangeSportActivityType_0;
    public SportActivityTypeSelection__1(SportActivityType p0, Track track, IApplication app, ChangeSportActivityType This_xx_ChangeSportActivityType_0) : base(p0) {
      this.track = track;
      this.app = app;
      this.This_xx_ChangeSportActivityType_0 = This_xx_ChangeSportActivityType_0;
    }
    /// <summary>
    /// The selected type is applied asynchronously through the track operation's background helper.
    /// </summary>
    public override void onSportActivityTypeSelected(SportActivityType activityType) {
      This_xx_ChangeSportActivityType_0.changeSportActivityTypeAsync(app, this.track, activityType);
    }
  };
  public virtual void changeSportActivityTypeAsync(IApplication app, Track track, SportActivityType activityType) {
    this.doWithTrackAsync(app, track, new IAction1Throw__1(track, activityType));
  }
  public class IAction1Throw__1 : IAction1Throw<Track> {
    private Track track;
    private SportActivityType activityType;
    public IAction1Throw__1(Track track, SportActivityType activityType) {
      this.track = track;
      this.activityType = activityType;
    }
    /// <summary>
    /// The parameter is ignored; the change is applied to the track captured when the operation was
    /// created.
    /// </summary>
    public virtual void apply(Track p1) {
      TrackUtil.changeSportActivityType(track, activityType);
    }
  };
}
}
