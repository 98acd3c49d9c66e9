/*
 * Menus in which a track operation can appear.
 */
namespace pelvabex.track.operation {
    public enum TrackOperationVisibility {
        OpenTrackMenu,
        CurrentTrackMenu,
        CurrentRecordingTrackMenu,
        CurrentPoiMenu,
    }
}
