/*
 * Serves overlay tiles from a map atlas opened from a file path and paints them onto a destination
 * graphics. drawTile shifts the requested zoom by zoomOffset, picks the atlas descriptor for that
 * zoom, applies an optional per-zoom alpha and draws either one tile or four quarter tiles through
 * applyTile. getImage loads each tile with a TileImageMaker and wraps the result in
 * ImageAndAsynchLoading before the maker is released. Descriptor 0 of the atlas supplies the tile
 * size, the HD flag and the most detailed zoom.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.draw;
using shared.valderen.io;
using shared.valderen.map;
using shared.valderen.map.overlay;
using shared.valderen.util;
using pelvabex.map.descriptor;
using pelvabex.map.descriptor.format;
using pelvabex.io;

namespace pelvabex.map.overlay
{

    public class MapOverlayTileSource : ObjectJava, IOverlayTileSource
    {
        /// <summary>
        /// Stays null when the path matches no known format; drawTile then throws inside its try
        /// and only logs, while getMostDetailedOsmZoom returns 1.
        /// </summary>
        public MapAtlas atlas;

        public MapOverlayTileSource(string pathToMapPkFile)
        {
            // Paths ending in .pk or .pk2 are opened as open maps through properties.mf combined
            // onto the path; all other paths go through format detection.
            if (pathToMapPkFile.endsWith(".pk") || pathToMapPkFile.endsWith(".pk2"))
            {
                this.atlas = MapAtlasOpen.createForOpenMap(FileIo.combinePath(pathToMapPkFile, "properties.mf"));
                return;
            }

            AFormat pkf = AFormat.findFormat(pathToMapPkFile);
            if (pkf != null)
            {
                this.atlas = pkf.load(pathToMapPkFile).getMapAtlas();
            }
            else
            {
                Log.logErrorNoUi("Overlay not supported '" + pathToMapPkFile + "'!");
            }
        }

        public virtual int zoomOffset(bool hd)
        {
            // Only descriptor 0 decides: a non-HD atlas asked for HD gives +1, an HD atlas asked
            // for non-HD gives -1, and a matching pair or a missing descriptor gives 0.
            IMapDescriptor mapDesc = this.atlas.getMapDescriptor(0);
            if (mapDesc != null)
            {
                if (!mapDesc.isOsmHd() & hd)
                    return 1;
                
                if (mapDesc.isOsmHd() && !hd)
                    return -1;
            }
            else
            {
                Log.logErrorNoUi("No map descriptor found in overlay " + this.atlas);
            }
            return 0;
        }


        public virtual void drawTile(IGraphics destGraphicsE, int col, int row, int osmZoomZ, bool hd)
        {
            try
            {
                Graphics destGraphics = (Graphics)destGraphicsE;
                // A 512-pixel destination filled from 256-pixel source tiles needs four source
                // tiles, one per quarter.
                bool do4Tiles = destGraphics.getWidth() == 512 && this.getTileWidth() == 256;
                // For example zoom 14 with hd set on a non-HD atlas looks up zoom 15; once
                // adjusted, this is also the value the catch block logs.
                osmZoomZ = osmZoomZ + this.zoomOffset(hd);
                MapDescriptor md = this.atlas.getMapDescriptorByOsmZoom(osmZoomZ);
                if (md != null)
                {
                    Integer alpha = this.getAlphaValue(md);
                    if (alpha != null)
                        destGraphics.setAlpha(alpha.intValue());
                    
                    bool[] downloadRequired = new bool[1];
                    if (do4Tiles)
                    {
                        const int reference_tile_row = -1;
                        const int reference_tile_col = -1;
                        // Source indexes are 2*col-1 and 2*row-1 plus 0 or 1, so col 3, row 5
                        // draws source columns 5 and 6 and rows 9 and 10 into the quarters at
                        // offsets 0 and 256.
                        this.applyTile(reference_tile_row + col * 2, reference_tile_col + row * 2, destGraphics, md, 0, 0, downloadRequired);
                        this.applyTile(reference_tile_row + col * 2 + 1, reference_tile_col + row * 2, destGraphics, md, 256, 0, downloadRequired);
                        this.applyTile(reference_tile_row + col * 2, reference_tile_col + row * 2 + 1, destGraphics, md, 0, 256, downloadRequired);
                        this.applyTile(reference_tile_row + col * 2 + 1, reference_tile_col + row * 2 + 1, destGraphics, md, 256, 256, downloadRequired);
                    }
                    else
                    {
                        this.applyTile(col, row, destGraphics, md, 0, 0, downloadRequired);
                    }
                    // Alpha is reset to opaque only when it was changed, so later drawing on the
                    // same graphics is not left translucent.
                    if (alpha != null)
                        destGraphics.setAlpha(255);
                }
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("MapOverlayTileSource.drawTile(" + col + ", " + row + ", " + osmZoomZ + ")", e);
            }
        }

        /// <summary>
        /// Nothing is drawn when the tile has no image; a drawn image is recycled at once and must
        /// not be used afterwards.
        /// </summary>
        public virtual void applyTile(int col, int row, Graphics destGraphics, MapDescriptor md, int dx, int dy, bool[] downloadRequired)
        {
            ImageAndAsynchLoading imageAndAsynchLoading = this.getImage(md, col, row);
            if (imageAndAsynchLoading != null && imageAndAsynchLoading.getImage() != null)
            {
                destGraphics.drawImage(imageAndAsynchLoading.getImage(), dx, dy, 5);
                imageAndAsynchLoading.getImage().recycle();
            }
        }

        /// <summary>
        /// Only MapAtlasOpen atlases give a per-zoom alpha; null tells drawTile to leave the
        /// graphics alpha untouched.
        /// </summary>
        public virtual Integer getAlphaValue(MapDescriptor md)
        {
            if (md != null && md.getAtlas() != null && md.getAtlas() is MapAtlasOpen)
            {
                return ((MapAtlasOpen)md.getAtlas()).getAlphaValueForZoomlevel(md.getOsmZoomLevel());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The wrapper builds its image inside the try, before the finally releases the maker, so
        /// the image exists once the maker is gone.
        /// </summary>
        public virtual ImageAndAsynchLoading getImage(MapDescriptor md, int col, int row)
        {
            TileImageMaker tm = TileImageMaker.create(md, col, row);
            try
            {
                tm.seProcessOverlays(false);
                tm.loadTile(null, true);
                return new ImageAndAsynchLoading(tm);
            }
            finally
            {
                tm.release();
            }
        }

        /// <summary>
        /// Holds an image made at construction when the maker already has one; run covers the case
        /// without one by loading with false, logging a failure and releasing the maker.
        /// </summary>
        public class ImageAndAsynchLoading : ObjectJava, Runnable
        {
            public Image image;
            public TileImageMaker tileMaker;

            public ImageAndAsynchLoading(TileImageMaker tileImageMaker)
            {
                if (tileImageMaker.hasTileImage())
                {
                    this.image = tileImageMaker.makeTile();
                }
                this.tileMaker = tileImageMaker;
            }

            public virtual Image getImage()
            {
                return this.image;
            }

            public override string ToString()
            {
                return "imageAndLoad " + this.tileMaker;
            }

            public virtual void run()
            {
                if (this.image == null)
                {
                    try
                    {
                        this.tileMaker.loadTile(null, false);
                    }
                    catch (System.Exception)
                    {
                        Log.logErrorNoUi("Loading overlay tile failed '" + this.tileMaker + "'!");
                    }
                    finally
                    {
                        this.tileMaker.release();
                    }
                }
            }
        }

        public virtual int getTileWidth()
        {
            return this.atlas.getMapDescriptor(0).getDetail().mTiledWidth;
        }

        public virtual int getTileHeight()
        {
            return this.atlas.getMapDescriptor(0).getDetail().mTiledHeight;
        }

        /// <summary>
        /// Returns the zoom of descriptor 0, or 1 when there is no atlas or reading it throws.
        /// </summary>
        public virtual int getMostDetailedOsmZoom()
        {
            if (this.atlas != null)
            {
                try
                {
                    return this.atlas.getMapDescriptor(0).getOsmZoomLevel();
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("getMinOsmZoom", e);
                }
            }
            return 1;
        }
    }
}
