/*
 * Produces map tiles at double size by handing loading, error reporting and release to a standard
 * tile maker for the same column and row, then doubling each image it returns. Overlay processing
 * is switched off in the inner maker and applied afterwards to the scaled image.
 */
namespace pelvabex.map
{
    using SealDecryptStream = pelvabex.io.SealDecryptStream;

    using javax.microedition.lcdui;
    using pelvabex.io;
    using pelvabex.map;
    using pelvabex.map.descriptor;

    public class TileImageMakerHdScaled : TileImageMaker
    {

        public TileImageMakerSd tileImageMakerSd;
        public int mCol;
        public int mRow;
        public MapDescriptor mDesc;

        public TileImageMakerHdScaled(MapDescriptor desc, int col, int row)
        {
            this.mDesc = desc;
            this.mCol = col;
            this.mRow = row;
            this.tileImageMakerSd = this.createMakerSd(desc, col, row);
            // Applies to whatever createMakerSd returned, so an override of that method gets the
            // same setting.
            this.tileImageMakerSd.setProcessOverlays(false);
        }

        public override bool hasTileImage()
        {
            return this.tileImageMakerSd.hasTileImage();
        }

        public override void loadTile(SealDecryptStream.DecryptStreamContext context, bool noDownload)
        {
            this.tileImageMakerSd.loadTile(context, noDownload);
        }

        public override Image makeTile()
        {
            return this.scaleImageAndProcessOverlays(this.tileImageMakerSd.makeTile());
        }

        public override Image makeTile(int subsampling)
        {
            return this.scaleImageAndProcessOverlays(this.tileImageMakerSd.makeTile(subsampling));
        }

        public override int getErrorCode()
        {
            return this.tileImageMakerSd.getErrorCode();
        }

        public override void release()
        {
            this.tileImageMakerSd.release();
        }

        public virtual Image scaleImageAndProcessOverlays(Image image)
        {
            // A null source image stays null and never reaches getScaledImage.
            if (image == null)
            {
                return null;
            }
            // A 256 by 256 source becomes 512 by 512 before overlays are processed on it.
            return this.tileImageMakerSd.requestProcessOverlays(image.getScaledImage(image.getWidth() * 2, image.getHeight() * 2));
        }

        /// <summary>
        /// Called from the constructor after mDesc, mCol and mRow are set, so an override can rely
        /// on those fields but on nothing assigned later.
        /// </summary>
        public virtual TileImageMakerSd createMakerSd(MapDescriptor desc, int col, int row)
        {
            return new TileImageMakerSd(desc, col, row);
        }
    }
}
