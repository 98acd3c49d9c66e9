/*
 * Supplies map tiles from the shared MapBox loader. Column and row are shifted down by one to form
 * tile coordinates, and the zoom comes from the descriptor's OSM tile info. loadTile fetches and
 * stores the image, both makeTile variants return it unchanged, and release drops it.
 */
namespace pelvabex.map
{
    using MapBox = shared.valderen.map.MapBox;

    using javax.microedition.lcdui;
    using SealDecryptStream = pelvabex.io.SealDecryptStream;
    using pelvabex.map.descriptor;
    using shared.valderen.map;

    public class TileImageMakerMB : TileImageMaker
    {

        public MapDescriptor mDesc;
        public int mX;
        public int mY;
        public int mZ;
        public IMapBoxLoader mapLoader;
        public Image mImage;

        public TileImageMakerMB(MapDescriptor desc, int col, int row)
        {
            this.mapLoader = MapBox.getInstance();
            this.mDesc = desc;
            // The cast requires the descriptor's tile info to be MapTileInfoOsm; any other type
            // throws here.
            this.mZ = ((MapTileInfoOsm) this.mDesc.getDetail().mMapTileInfo).getOsmZoomlevel();
            // Column 1, row 1 becomes tile x 0, y 0.
            this.mX = col - 1;
            this.mY = row - 1;
        }

        public override bool hasTileImage()
        {
            return this.mImage != null;
        }

        public override void loadTile(SealDecryptStream.DecryptStreamContext context, bool noDownload)
        {
            // The decrypt context and noDownload flag are not used; a null result makes
            // hasTileImage return false.
            this.mImage = this.mapLoader.getTile(this.mX, this.mY, this.mZ);
        }

        public override Image makeTile()
        {
            return this.mImage;
        }

        public override Image makeTile(int subsampling)
        {
            return this.mImage;
        }

        public override int getErrorCode()
        {
            // Always zero, so a missing tile shows only through hasTileImage.
            return 0;
        }

        public override void release()
        {
            if (this.mImage != null)
            {
                this.mImage = null;
            }
        }

        public override void cancel()
        {
            this.mapLoader.cancel();
        }
    }
}
