/*
 * Combines several overlay tile sources into one. drawTile renders the same tile from each inner
 * source onto one graphics target in list order, so later sources draw after earlier ones. Tile
 * width and height come from the first source alone, and the most detailed zoom is the highest any
 * source reports.
 */
using System;
using shared.valderen.draw;
using shared.valderen.util;


namespace shared.valderen.map.overlay
{
    public class MultiOverlayTileSource : java.lang.ObjectJava, IOverlayTileSource
    {
        public VectorNS<IOverlayTileSource> innerSources;
        
        public MultiOverlayTileSource(VectorNS<IOverlayTileSource> innerSources)
        {
            this.innerSources = innerSources;
        }

        public virtual void drawTile(IGraphics destGraphics, Int32 col, Int32 row, Int32 zoomIdx, bool hd)
        {
            foreach (IOverlayTileSource tileSource in innerSources)
            {
                tileSource.drawTile(destGraphics, col, row, zoomIdx, hd);
            }
        }



        /// <summary>
        /// An empty list gives width 0; height below works the same way.
        /// </summary>
        public virtual Int32 getTileWidth()
        {
            if (innerSources.size() > 0)
            {
                return innerSources.elementAt(0).getTileWidth();
            }
            return 0;
        }

        public virtual Int32 getTileHeight()
        {
            if (innerSources.size() > 0)
            {
                return innerSources.elementAt(0).getTileHeight();
            }
            return 0;
        }

        /// <summary>
        /// Maximum over all inner sources, never below 1; an empty list gives 1.
        /// </summary>
        public virtual Int32 getMostDetailedOsmZoom()
        {
            Int32 ret = 1;
            for (java.util.Iterator<IOverlayTileSource> iter = innerSources.iterator(); iter.hasNext();)
            {
                IOverlayTileSource tileSource = iter.next();
                Int32 curMostDetailedZoom = tileSource.getMostDetailedOsmZoom();
                if (curMostDetailedZoom > ret) ret = curMostDetailedZoom;
            }
            return ret;
        }
    }
}
