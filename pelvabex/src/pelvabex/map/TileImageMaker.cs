/*
 * Defines what every tile maker offers for building one map tile image: a caller loads the tile
 * data with loadTile, checks hasTileImage, builds the image with makeTile, reads getErrorCode
 * after a failed download and calls release to close what was loaded. The static factory picks the
 * HD maker when the descriptor's atlas reports virtual HD and the SD maker otherwise.
 */
using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.io;
using pelvabex.map.descriptor;

namespace pelvabex.map
{
    public abstract class TileImageMaker : java.lang.ObjectJava
    {
        /// <summary>
        /// By default there is no fill tile; the SD maker overrides this to cut one from coarser
        /// levels.
        /// </summary>
        public virtual Image getFillTile(int subSampling, SealDecryptStream.DecryptStreamContext context)
        {
            return null;
        }

        public virtual void seProcessOverlays(bool processOverlays)
        {
        }

        public abstract bool hasTileImage();

        public abstract void loadTile(SealDecryptStream.DecryptStreamContext context, bool noDownload);

        public abstract Image makeTile();

        public abstract Image makeTile(int subsampling);

        public abstract int getErrorCode();

        public abstract void release();

        /// <summary>
        /// Stops a running load; makers that load from files have nothing to stop.
        /// </summary>
        public virtual void cancel()
        {
        }

        public static TileImageMaker create(MapDescriptor md, int col, int row)
        {
            // A descriptor without an atlas also gets the SD maker.
            if (md.getAtlas() != null && md.getAtlas().isVirtualHd())
            {
                return new TileImageMakerHd(md, col, row);
            }
            return new TileImageMakerSd(md, col, row);
        }
    }
}
