using CCD = valderen.util.CCD;
using Manager = valderen.restriction.Manager;
using IMapView = pelvabex.map.IMapView;
using IRecordTrackHandler = pelvabex.recording.IRecordTrackHandler;
using ValderenApp = pelvabex.sys.ValderenApp;
using Track = pelvabex.track.Track;
namespace pelvabex.gui.widget
{
    /// <summary>
    /// Widget whose only member is an empty notification hook; calling it has no effect.
    /// </summary>
    public class TrackRecording : valderen.microedition.lcdui.IWidget
    {
        /// <summary>* Notifies in case the track has been changed from another part of the app </summary>
        public void  notifyCurrentRecordingTrackChangedExternally(Track track)
        {
        }
    }
}
