/*
 * Gives each drawing style a fill style and a line style, and lets style definitions look up
 * styles by name and modify line or fill styles, returning a bool.
 */
using pelvabex.util;


namespace pelvabex.map.overlay.style {


	public interface IDrawingStyle {

		FillStyle getFillStyle();
		LineStyle getLineStyle();
	}

	public interface IDrawingStyleDefinitions {

		IDrawingStyle getStyleByName(string styleName);
		bool modifyLineStyle(LineStyle lineStyle);
		bool modifyFillStyle(FillStyle lineStyle);
	}

}
