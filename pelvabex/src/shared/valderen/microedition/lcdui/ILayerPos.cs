using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    /// <summary>
    /// Position of a canvas layer in the stack, plus visibility and closed state.
    /// </summary>
    public interface ILayerPos {

        /**
        * @return the stacking position ("altitude") (1...n) of the canvas' layer. Higher number means more on top (before), opposing the number of canvas-layers
        *         changes ! Visible most in the {@link MapCanvas} .
        */
        int getLayerZPosition();

        /// <summary>
        /// A visible layer may still be covered by layers higher in the stack.
        /// </summary>
        bool isVisible();

        /// <summary>
        /// A closed layer should not be drawn or used again.
        /// </summary>
        bool isClosed();
    }
}
