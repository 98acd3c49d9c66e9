using System;

namespace shared.valderen.map.overlay.style {
    /// <summary>
    /// Lookup of styles by name, plus in-place changes to line and fill styles.
    /// </summary>
    public interface IDrawingStyleDefinitions {

        /// <summary>
        /// Finds a style by its name.
        /// </summary>
        IDrawingStyle getStyleByName(String styleName);

        /** possibly modify a line-style IN-PLACE. returns false if
        * we do not want to modify */
        bool modifyLineStyle(LineStyle lineStyle);

        /** possibly modify a fill-style IN-PLACE. returns false if
        * we do not want to modify */
        bool modifyFillStyle(FillStyle lineStyle);
    }
}
