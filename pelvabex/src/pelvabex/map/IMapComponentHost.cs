/*
 * Services for a map component's host: repaint, progress text, track edit listener and edited
 * point changes, and the pixel-to-meter factor.
 */
using pelvabex.track;

namespace pelvabex.map {
    public interface IMapComponentHost {
        void repaintMap();

        void setProgressTicker(string text);

        void setTrackEditListener(ITrackEditListener listener, shared.valderen.track.Track track);

        ITrackEditListener getTrackEditListener();

        
        void onEditTrackChanged(shared.valderen.track.TrackPoint tp, bool finish);

        float getPixe2MeterFactor();
    }
}
