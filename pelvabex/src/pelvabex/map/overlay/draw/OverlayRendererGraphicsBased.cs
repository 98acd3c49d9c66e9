/*
 * Draws every drawable overlay from a list of overlay sets onto one graphics. Each overlay's
 * drawable is cached on the overlay itself and rebuilt only when the map descriptor changes. A
 * table cleared on each drawOverlays call keeps a drawable shared by several sets from being drawn
 * twice in that call.
 */
using java.lang;
using java.util;
using javax.microedition.lcdui;
using shared.valderen.location;

namespace pelvabex.map.overlay.draw
{
    using shared.valderen.map;
    using shared.valderen.map.overlay;
    using shared.valderen.util;

    public class OverlayRendererGraphicsBased : ObjectJava
    {
        public Hashtable<IDrawableOverlay, string> mUsedDrawableOverlays;

        public OverlayRendererGraphicsBased()
        {
            initMembers();
        }

        private void initMembers()
        {
            this.mUsedDrawableOverlays = new Hashtable<IDrawableOverlay, string>();
        }

        public virtual void drawOverlays(Graphics gr, IMapDescriptor mapDescriptor, int x, int y, OverlaySet[] overlays, BoundingBox clippingBox)
        {
            // Cleared first so the once-per-call rule does not carry over from the previous tile.
            this.mUsedDrawableOverlays.clear();

            // Null sets and sets without an overlay list are skipped.
            for (int e = overlays.Length, k = 0; k < e; ++k)
            {
                OverlaySet set = overlays[k];
                if (set == null)
                    continue;
                

                VectorNS<AOverlay> overlayList = set.mOverlays;
                if (overlayList == null)
                    continue;
                
                for (int l = overlayList.size(), i = 0; i < l; ++i)
                {
                    IDrawableOverlay od = requestCreateDrawableForOverlay(overlayList.elementAt(i), mapDescriptor);
                    if (od != null)
                    {
                        // Any non-null value marks the drawable as drawn; only the key matters.
                        if (this.mUsedDrawableOverlays.get(od) == null)
                        {
                            od.drawToGraphics(gr, x, y);
                            this.mUsedDrawableOverlays.put(od, "#USED");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the drawable cached on the overlay when it was built for this same descriptor
        /// instance; otherwise builds one by type, stores it on the overlay and returns it, or
        /// returns null for null input and unlisted types.
        /// </summary>
        public static IDrawableOverlay requestCreateDrawableForOverlay(AOverlay ovl, IMapDescriptor mapDescriptor)
        {
            if (ovl == null)
                return null;
            
            if (ovl.mDrawable != null && ovl.mDrawable.getMapDescriptor() == mapDescriptor)
                return ovl.mDrawable;


            /* specific overlays */
            if (ovl is LineOverlay)
            {
                ovl.mDrawable = new LineOverlayDrawable((LineOverlay)ovl, mapDescriptor);
                return ovl.mDrawable;
            }
            else if (ovl is RectangleOverlay)
            {
                ovl.mDrawable = new RectangleOverlayDrawable((RectangleOverlay)ovl, mapDescriptor);
                return ovl.mDrawable;
            }
            else if (ovl is EllipseOverlay)
            {
                ovl.mDrawable = new EllipseOverlayDrawable((EllipseOverlay)ovl, mapDescriptor);
                return ovl.mDrawable;
            }
            else if (ovl is PolygonOverlay)
            {
                ovl.mDrawable = new PolygonOverlayDrawable((PolygonOverlay)ovl, mapDescriptor);
                return ovl.mDrawable;
            }
            else if (ovl is TextOverlay)
            {
                ovl.mDrawable = new TextOverlayDrawable((TextOverlay)ovl, mapDescriptor);
                return ovl.mDrawable;
            }

            return null;
        }
    }
}
