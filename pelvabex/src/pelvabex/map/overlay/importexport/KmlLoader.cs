/*
 * Overlay reader type that also acts as a source of style definitions. As a style source it
 * resolves no names, so getStyleByName returns null. Its line and fill style hooks return false
 * without touching the style passed in, and close does nothing.
 */
namespace pelvabex.map.overlay.importexport {
    using pelvabex.location;
using shared.valderen.location;
using shared.valderen.map.overlay;
using shared.valderen.map.overlay.importexport;
using shared.valderen.map.overlay.style;
    
    public class KmlLoader : AOverlayReader, IOverlayReader, IDrawingStyleDefinitions {
        
        public KmlLoader(IDrawingStyleDefinitions styles, string fileName, ICoordinateConverter coordinateConverter) {
            throw new System.Exception("Not implemented!");
        }
        
        public virtual IDrawingStyle getStyleByName(string styleName) {
            return null;
        }
        
        public virtual bool modifyLineStyle(LineStyle lineStyle) {
            return false;
        }
        
        public virtual bool modifyFillStyle(FillStyle fillStyle) {
            return false;
        }
        
        public override AOverlay readNext() {
            throw new System.Exception("Not implemented!");
        }
        
        public override void close() {
        }
    }
}
