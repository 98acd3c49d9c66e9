/*
 * Base for overlay drawables, holding the descriptor whose pixel space their coordinates were
 * computed in and an optional pixel bounding box.
 */
using java.lang;
using shared.valderen.location;

namespace pelvabex.map.overlay.draw
{
    using shared.valderen.map;
    using shared.valderen.map.overlay;

    public abstract class AOverlayDrawable : ObjectJava, IDrawableOverlay
    {
        public IMapDescriptor mMapDescriptor;
        public BoundingBox mBoundingBox;


        public AOverlayDrawable(IMapDescriptor pixelSpaceConverter)
        {
            this.mMapDescriptor = pixelSpaceConverter;
        }

        public virtual IMapDescriptor getMapDescriptor()
        {
            return mMapDescriptor;
        }

        /// <summary>
        /// A drawable with no box, such as one built from no points, counts as visible everywhere.
        /// </summary>
        public virtual bool isVisible(BoundingBox box)
        {
            return mBoundingBox == null || BoundingBox.intersects(mBoundingBox, box);
        }

        public abstract void drawToGraphics(shared.valderen.draw.IGraphics gr, int x, int y);
    }
}
