    using shared.valderen.location;
using shared.valderen.draw;

namespace shared.valderen.map.overlay {
    /// <summary>
    /// An overlay that draws itself at a pixel offset in a shared coordinate system.
    /// </summary>
    public interface IDrawableOverlay {

        /**
        * draw the whole overlay with an offset to the graphics, so we can use a global gociordinate system
        * for drawing (of all overlapping overlaysets  to a bitmap for fast zooming before loading the real
        * bitmap).
        * @param gr
        * @parma clusterLevel - the cluster level dependent on the current zoom level on which to draw the Overlay
        * @param latStart
        * @param latEnd
        * @param lonStart
        * @param lonEnd
        * @param osmcoordX osmcoordinate where the upper left corner (pointer) is currently
        * @param osmcoordY
        */
        void drawToGraphics(IGraphics gr, int x, int y);

        /** BUG 2028, we-do not need overlays which are out of the current viewport bounds */
        bool isVisible(BoundingBox box);

        /// <summary>
        /// The map whose projection the overlay coordinates use.
        /// </summary>
        IMapDescriptor getMapDescriptor();
    }
}
