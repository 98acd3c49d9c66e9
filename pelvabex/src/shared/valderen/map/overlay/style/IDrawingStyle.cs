/*
 * Pairs a fill style and a line style for drawing an overlay.
 */
namespace shared.valderen.map.overlay.style {
    public interface IDrawingStyle {

        FillStyle getFillStyle();

        LineStyle getLineStyle();
    }
}
