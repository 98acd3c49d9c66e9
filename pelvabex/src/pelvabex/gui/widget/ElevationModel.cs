/*
 * Widget type implementing IWidget that takes a track when built, and later accepts a different
 * track and a coordinate position.
 */
namespace pelvabex.gui.widget {
    using valderen.microedition.lcdui;
    
    public partial class ElevationModel : IWidget {
        
        public ElevationModel(pelvabex.track.Track track) {
        }
        
        public void setTrack(pelvabex.track.Track track) {
        }
        
        public void setPos(pelvabex.location.Coordinate location) {
        }
    }
}
