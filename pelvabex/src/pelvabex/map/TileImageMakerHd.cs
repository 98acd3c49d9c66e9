/*
 * Produces one tile image, either from a single scaled-up tile or by stitching four tiles of the
 * next zoom level into a double-size image. The constructor picks the mode once: when mScaled is
 * set, every call is handed to it; otherwise mParts holds four part makers. loadTile,
 * hasTileImage, makeTile, getErrorCode and release each act on whichever mode was chosen. When a
 * post-processor is registered, the stitched image is post-processed as a whole.
 */
namespace pelvabex.map
{
    using SealDecryptStream = pelvabex.io.SealDecryptStream;

    using javax.microedition.lcdui;
    using pelvabex.map.descriptor;

    /// <summary>
    /// Builds a tile of a virtual HD map at double resolution from the four tiles that cover it
    /// on the next zoom level (columns and rows 2c-1..2c, one-based). Overlays are drawn once on
    /// the composed tile. Without a next zoom level the single tile is scaled up instead.
    /// </summary>
    public class TileImageMakerHd : TileImageMaker
    {
        public MapDescriptor mDesc;
        public int mCol;
        public int mRow;
        /// <summary>Top left, top right, bottom left, bottom right.</summary>
        public TileImageMakerSd[] mParts;
        public TileImageMakerHdScaled mScaled;

        public TileImageMakerHd(MapDescriptor desc, int col, int row)
        {
            this.mDesc = desc;
            this.mCol = col;
            this.mRow = row;
            MapDescriptor follow = null;
            // Only an open atlas can name a following level; for any other atlas the tile is
            // scaled.
            if (desc.getAtlas() is MapAtlasOpen)
            {
                follow = ((MapAtlasOpen) desc.getAtlas()).getFollowMapDescriptor(desc);
            }
            if (follow == null)
            {
                this.mScaled = new TileImageMakerHdScaled(desc, col, row);
                return;
            }
            this.mParts = new TileImageMakerSd[4];
            for (int i = 0; i < 4; i++)
            {
                // Bit 0 of i picks the column, bit 1 the row: for col 3, row 2 the parts are
                // (5,3), (6,3), (5,4), (6,4).
                this.mParts[i] = new TileImageMakerSd(follow, col * 2 - 1 + (i & 1), row * 2 - 1 + (i >> 1));
                this.mParts[i].setProcessOverlays(false);
            }
        }

        public override bool hasTileImage()
        {
            if (this.mScaled != null)
            {
                return this.mScaled.hasTileImage();
            }
            // One loaded part is enough for a tile.
            foreach (TileImageMakerSd part in this.mParts)
            {
                if (part.hasTileImage())
                {
                    return true;
                }
            }
            return false;
        }

        public override void loadTile(SealDecryptStream.DecryptStreamContext context, bool noDownload)
        {
            if (this.mScaled != null)
            {
                this.mScaled.loadTile(context, noDownload);
                return;
            }
            foreach (TileImageMakerSd part in this.mParts)
            {
                part.loadTile(context, noDownload);
            }
        }

        public override Image makeTile()
        {
            // Subsampling 1, so the post-processing scale below is 2.
            return makeTile(1);
        }

        /// <summary>Parts that could not be loaded stay white.</summary>
        public override Image makeTile(int subsampling)
        {
            if (this.mScaled != null)
            {
                return this.mScaled.makeTile(subsampling);
            }
            Image[] images = new Image[4];
            int w = 0;
            int h = 0;
            for (int i = 0; i < 4; i++)
            {
                if (this.mParts[i].hasTileImage())
                {
                    images[i] = this.mParts[i].makeTile(subsampling);
                    if (images[i] != null)
                    {
                        // The size comes from the last part that produced an image; every part is
                        // placed in a cell of this size.
                        w = images[i].getWidth();
                        h = images[i].getHeight();
                    }
                }
            }
            if (w == 0)
            {
                // No part gave an image, so there is nothing to compose.
                return null;
            }
            Image tile = Image.createImage(w * 2, h * 2);
            Graphics g = tile.getGraphics();
            g.setColor(0xFFFFFF);
            g.fillRect(0, 0, w * 2, h * 2);
            for (int i = 0; i < 4; i++)
            {
                if (images[i] != null)
                {
                    // The cell follows the same bits as in the constructor: part 3 goes to (w, h),
                    // the bottom right.
                    g.drawImage(images[i], (i & 1) * w, (i >> 1) * h, Graphics.TOP | Graphics.LEFT);
                }
            }
            if (TiledMapPostprocessorManager.getInstance().isPostProcessorSet())
            {
                // The scale passed is 2 divided by the subsampling, 2 at subsampling 1 and 1 at
                // subsampling 2, because the stitched tile is twice the size of one part.
                tile = TiledMapPostprocessorManager.getInstance().postProcess(this.mDesc, 2f / subsampling, this.mCol, this.mRow, tile);
            }
            return tile;
        }

        /// <summary>The first error of a part, when no part could be loaded.</summary>
        public override int getErrorCode()
        {
            if (this.mScaled != null)
            {
                return this.mScaled.getErrorCode();
            }
            // Any loaded part hides the errors of the others.
            if (hasTileImage())
            {
                return 0;
            }
            foreach (TileImageMakerSd part in this.mParts)
            {
                if (part.getErrorCode() != 0)
                {
                    return part.getErrorCode();
                }
            }
            return 0;
        }

        public override void release()
        {
            if (this.mScaled != null)
            {
                this.mScaled.release();
                return;
            }
            foreach (TileImageMakerSd part in this.mParts)
            {
                part.release();
            }
        }
    }
}
