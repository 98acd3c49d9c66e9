/*
 * Loads and decodes one map tile for a descriptor at a 1-based column and row. loadTile tries the
 * related map first and then the descriptor itself, keeping the opened stream in mIn together with
 * mScaleLog2, mSubCol and mSubRow, which say which part of a coarser parent tile to cut out when
 * the level is virtual. makeTile decodes that stream, runs the overlay postprocessor on mutable
 * images and closes the stream. getFillTile climbs to coarser atlas levels to build a substitute
 * image from a file already on disk, and the static helpers let other code read related maps or
 * decode a stream without an instance.
 */
using System;
using shared;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.io;
using pelvabex.map.descriptor;
// ReSharper disable MergeConditionalExpression

namespace pelvabex.map
{
    public class TileImageMakerSd : TileImageMaker
    {
        /// <summary>
        /// Descriptor this tile belongs to; overlays are drawn against it even when the data came
        /// from a related map or a parent level.
        /// </summary>
        public MapDescriptor mDesc;

        /// <summary>
        /// Related map looked up for this column and row at construction; when null, loadTile reads
        /// only mDesc.
        /// </summary>
        public MapDescriptor mRelatedDesc;

        public int mCol;

        public int mRow;

        /// <summary>
        /// Receives the HTTP error code of the network pass; loadTile resets it to 0 and
        /// getErrorCode reads it.
        /// </summary>
        public IoErrorInfo mErrorInfo;

        /// <summary>
        /// Stream opened by the last load; null or empty means no tile data. makeTile and release
        /// close it.
        /// </summary>
        public FileInputStream mIn;

        public bool mUseRelatedMaps;

        public bool mProcessOverlays;
        /// <summary>
        /// Set by loadTileData: how many levels above the requested one the data came from (0 for
        /// the tile itself), and the sub-tile column and row inside that parent tile.
        /// </summary>
        public int mScaleLog2;
        public int mSubCol;
        public int mSubRow;

        /// <summary>
        /// Related maps and overlay drawing start enabled, and each maker gets its own error
        /// record.
        /// </summary>
        private void initMembers()
        {
            mErrorInfo = new IoErrorInfo();
            mUseRelatedMaps = true;
            mProcessOverlays = true;
        }

        public TileImageMakerSd(MapDescriptor desc, int col, int row)
        {
            initMembers();
            mDesc = desc;
            // The related map is looked up with the 1-based values, while loading later uses col -
            // 1 and row - 1.
            mRelatedDesc = mDesc.getRelatedMap(col, row);
            mCol = col;
            mRow = row;
        }

        public virtual void setUseRelatedMaps(bool f)
        {
            mUseRelatedMaps = f;
        }

        public virtual void setProcessOverlays(bool f)
        {
            mProcessOverlays = f;
        }

        public override bool hasTileImage()
        {
            return mIn != null && !mIn.isEmpty();
        }

        public override void loadTile(SealDecryptStream.DecryptStreamContext context, bool noDownload)
        {
            // Clearing the error code and the stream first keeps a failed load from reporting data
            // of an earlier call.
            mErrorInfo.mHttpErrorCode = 0;
            mIn = null;
            // A related map, when enabled and present, takes priority; mDesc is read only if that
            // left mIn null, so an empty but non-null stream from the related map stops the
            // fallback.
            if (mUseRelatedMaps && mRelatedDesc != null)
            {
                // Loading works with zero-based indices, hence mCol - 1 and mRow - 1.
                loadTileData(mRelatedDesc, context, mCol - 1, mRow - 1, noDownload);
            }
            if (mIn == null)
            {
                loadTileData(mDesc, context, mCol - 1, mRow - 1, noDownload);
            }
        }

        public override javax.microedition.lcdui.Image makeTile()
        {
            // Full resolution, subsampling 1.
            return makeTile(1);
        }

        public override javax.microedition.lcdui.Image makeTile(int subsampling)
        {
            // Decodes mIn with the parent level and sub-tile position found by the last loadTile;
            // makeTileDirect closes mIn once decoded.
            return makeTile(mProcessOverlays, subsampling, mIn, mScaleLog2, mSubCol, mSubRow);
        }

        public virtual javax.microedition.lcdui.Image makeTile(bool processOverlays, int subsampling, FileInputStream fis, int scaleLog2, int subCol, int subRow)
        {
            return makeTileDirect(processOverlays, mDesc, mCol, mRow, subsampling, fis, scaleLog2, subCol, subRow);
        }

        /// <summary>
        /// Passes the parent level, sub-tile position and subsampling to Image.createImageSub; with
        /// scaleLog2 2 the parent tile covers 4 x 4 tiles and subCol and subRow lie in 0..3.
        /// </summary>
        public static javax.microedition.lcdui.Image makeTileDirect(bool processOverlays, MapDescriptor desc, int col, int row, int subsampling, FileInputStream fis, int scaleLog2, int subCol, int subRow)
        {
            try
            {
                javax.microedition.lcdui.Image image = null;
                if (fis != null && !fis.isEmpty())
                {
                    // The postprocessor flag goes to createImageSub, and the checks below expect a
                    // mutable image whenever it is set.
                    bool postProcessorSet = TiledMapPostprocessorManager.getInstance().isPostProcessorSet();
                    image = javax.microedition.lcdui.Image.createImageSub(fis, postProcessorSet, scaleLog2, subCol, subRow, subsampling);
                    if (image != null)
                    {
                        // Overlays are drawn only when this call asks for them, a postprocessor
                        // exists and the image can be drawn on, with a fixed scale of 1.
                        if ((processOverlays & postProcessorSet) && (image.isMutable()))
                        {
                            float scaleFactor = 1f;
                            image = TiledMapPostprocessorManager.getInstance().postProcess(desc, scaleFactor, col, row, image);
                        }
                        // A non-mutable image while a postprocessor is set is only logged; it is
                        // still returned, without overlays.
                        if (postProcessorSet != false && !(image.isMutable()))
                        {
                            if (subsampling > 1)
                            {
                                Log.logErrorNoUi("A tile postprocessor is set, but we did not get a mutable image, no supported when subsampling is enabled.");
                            }
                            else
                            {
                                Log.logErrorNoUi("A tile postprocessor is set, but we did not get a mutable image, perhapes Android version too old?");
                            }
                        }
                    }
                }
                // When decoding does not throw, the stream is closed here whether or not an image
                // came out, so fis must not be read afterwards.
                TileImageMakerSd.release(fis);
                return image;
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    // Errors are logged with the descriptor and tile position and then rethrown to
                    // the caller.
                    Log.logErrorNoUi(string.Concat(new object[]
                    {
                        "Load Image Error TileImageMaker ",
                        desc,
                        " ",
                        col,
                        " ",
                        row,
                        " "
                    }), ex);
                    throw ex;
                }
                Log.logError(StringTable.mError_0109, ex);
            }
            return null;
        }

        public override int getErrorCode()
        {
            return mErrorInfo.mHttpErrorCode;
        }

        public override string ToString()
        {
            return string.Concat(new object[]
            {
                mCol,
                ", ",
                mRow,
                ": ",
                mIn
            });
        }

        public override void release()
        {
            release(mIn);
        }

        /// <summary>
        /// Close failures are swallowed, so release accepts any stream, including null.
        /// </summary>
        public static void release(FileInputStream fis)
        {
            try
            {
                if (fis != null)
                {
                    fis.close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a substitute image from the nearest coarser level whose file exists: each step up
        /// doubles the factor, so the zero-based tile maps to parent (col / factor, row / factor)
        /// and sub-tile (col % factor, row % factor). Example: zero-based column 5 two levels up
        /// gives factor 4, parent column 1 and sub-column 1.
        /// </summary>
        public override javax.microedition.lcdui.Image getFillTile(int subSampling, SealDecryptStream.DecryptStreamContext context)
        {
            try
            {
                MapDescriptor mapDescriptor = mDesc;
                MapAtlas atlas = mapDescriptor.getAtlas();
                if (atlas != null)
                {
                    int zoomIndex = mapDescriptor.mMapZoomIndex + 1;
                    int scaleLog2 = 0;
                    int zeroBasedCol = mCol - 1;
                    int zeroBasedRow = mRow - 1;
                    // Walks levels from mMapZoomIndex + 1 up to atlas.size() - 1; a missing
                    // descriptor ends the search with null.
                    for (int i = atlas.size(); zoomIndex < i; zoomIndex++)
                    {
                        scaleLog2++;
                        MapDescriptor parentDescriptor = atlas.getMapDescriptor(zoomIndex);
                        if (parentDescriptor == null)
                        {
                            return null;
                        }
                        int factor = 1 << scaleLog2;
                        int col = zeroBasedCol / factor;
                        int row = zeroBasedRow / factor;
                        int subCol = zeroBasedCol % factor;
                        int subRow = zeroBasedRow % factor;
                        string imageName = parentDescriptor.getImageName(col, row);
                        // Only files already on disk are used; no remote URL is passed, so nothing
                        // is downloaded here.
                        if (FileIo.exists(imageName))
                        {
                            // If reading or decoding this level throws, or no file comes back, the
                            // search moves on to the next coarser level.
                            try
                            {
                                int mode = mapDescriptor.isPackageMode() ? 2 : 0;
                                FileInputStream file = FileDB.getFile(imageName, null, parentDescriptor.getDecryptStream(context), mode, mapDescriptor.getDetail().mMapVersion, null);
                                if (file != null)
                                {
                                    // Overlays are left out while decoding and drawn afterwards,
                                    // against this tile's own descriptor and position rather than
                                    // the parent's.
                                    javax.microedition.lcdui.Image result = makeTile(false, subSampling, file, scaleLog2, subCol, subRow);
                                    if (result != null && result.isMutable())
                                    {
                                        result = TiledMapPostprocessorManager.getInstance().postProcess(mDesc, 1f, mCol, mRow, result);
                                    }
                                    return result;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("getFillTile", ex);
            }
            return null;
        }

        /// <summary>
        /// Draws the overlays of this tile onto an image made from it (e.g. scaled up), when a
        /// postprocessor is set and the image can be drawn on; whether this maker draws them
        /// itself does not matter. The scale is the image's width over the tile width.
        /// </summary>
        public virtual javax.microedition.lcdui.Image requestProcessOverlays(javax.microedition.lcdui.Image image)
        {
            if (image != null && image.isMutable() && TiledMapPostprocessorManager.getInstance().isPostProcessorSet())
            {
                // A tile width of 0 or less falls back to scale 1; a 512-pixel image from a
                // 256-pixel tile gives 2.
                int tileWidth = mDesc.getDetail().mTiledWidth;
                float scaleFactor = tileWidth > 0 ? (float) image.getWidth() / tileWidth : 1f;
                image = TiledMapPostprocessorManager.getInstance().postProcess(mDesc, scaleFactor, mCol, mRow, image);
            }
            return image;
        }

        /// <summary>
        /// Same effect as setProcessOverlays; this is the override the base class declares.
        /// </summary>
        public override void seProcessOverlays(bool processOverlays)
        {
            mProcessOverlays = processOverlays;
        }

        // Loads the tile. We check for the exitence on the file system. If this fails, we go to the
        // net and check for the tile there and download it, if it exists.
        public virtual void loadTileData(MapDescriptor desc, SealDecryptStream.DecryptStreamContext context, int col, int row, bool noDownload)
        {
            // Defaults describe the tile itself: no parent level and no sub-tile offset.
            int scaleLog2 = 0;
            int subCol = 0;
            int subRow = 0;
            // A virtual level has no tiles of its own. Its tiles come from the next non-virtual
            // level; scaleLog2 counts the levels up, and subCol and subRow give the position inside
            // the parent.
            if (desc.getDetail().mVirtual)
            {
                int i = desc.mMapZoomIndex + 1;
                MapAtlas atlas = desc.getAtlas();
                while (true)
                {
                    scaleLog2++;
                    MapDescriptor mapDescriptor = atlas.getMapDescriptor(i);
                    if (mapDescriptor == null)
                    {
                        // No non-virtual level above: the method returns without touching mIn or
                        // the sub-tile fields.
                        return;
                    }
                    if (!mapDescriptor.getDetail().mVirtual)
                    {
                        // Example: two levels up gives factor 4, so zero-based column 9 becomes
                        // parent column 2 with sub-column 1.
                        int factor = 1 << scaleLog2;
                        subCol = col % factor;
                        subRow = row % factor;
                        col /= factor;
                        row /= factor;
                        desc = mapDescriptor;
                        break;
                    }
                    i++;
                }
            }

            // Load the tile from the file system, or the network.
            string imageName = desc.getImageName(col, row);
            string remoteUrlWithKey = desc.getRemoteUrlWithKey(col, row);
            FileInputStream decryptStream = desc.getDecryptStream(context);
            // The first pass passes no error record, so a local miss leaves mErrorInfo unchanged.
            mIn = FileDB.getFile(imageName, remoteUrlWithKey, decryptStream, desc.isPackageMode() ? 2 : 0, desc.getDetail().mMapVersion, null);
            // Related maps are searched with the parent descriptor and indices when the level was
            // virtual.
            if (mUseRelatedMaps && isEmpty(mIn))
            {
                mIn = getDataFromRelatedMaps(desc, context, col, row);
            }
            // The network pass uses MODE_NETWORK and records HTTP errors in mErrorInfo, but it runs
            // only when nothing local was found and downloads are allowed.
            if (isEmpty(mIn) && !noDownload)
            {
                int mode = desc.isPackageMode() ? 2 : FileDB.MODE_NETWORK;
                mIn = FileDB.getFile(imageName, remoteUrlWithKey, decryptStream, mode, desc.getDetail().mMapVersion, mErrorInfo);
            }
            // The sub-tile fields are stored even when no data was found, so makeTile works with
            // the values of this load.
            mSubCol = subCol;
            mSubRow = subRow;
            mScaleLog2 = scaleLog2;
        }

        /// <summary>
        /// Decodes at full resolution, without overlays and without a sub-tile offset;
        /// makeTileDirect closes the stream.
        /// </summary>
        public static javax.microedition.lcdui.Image getRelatedMapsImage(MapDescriptor desc, SealDecryptStream.DecryptStreamContext context, int col, int row)
        {
            FileInputStream dataFromRelatedMaps = TileImageMakerSd.getDataFromRelatedMaps(desc, context, col, row);
            return TileImageMakerSd.makeTileDirect(false, desc, col, row, 1, dataFromRelatedMaps, 0, 0, 0);
        }

        /// <summary>
        /// Null counts as empty, so callers need no separate null check.
        /// </summary>
        public static bool isEmpty(FileInputStream fis)
        {
            if (fis == null)
            {
                return true;
            }
            return fis.isEmpty();
        }

        /// <summary>
        /// Asks getElement for each of the relatedMapCount entries relative to the current index
        /// and returns the first non-null file, even an empty one, after recording its loop
        /// position with setCurrentIndex. The map version always comes from desc, not from the
        /// related map.
        /// </summary>
        public static FileInputStream getDataFromRelatedMaps(MapDescriptor desc, SealDecryptStream.DecryptStreamContext context, int col, int row)
        {
            if (desc.mRelatedMaps != null && !desc.mRelatedMaps.isEmpty())
            {
                FileInputStream decryptStream = desc.getDecryptStream(context);
                int relatedMapCount = desc.mRelatedMaps.size();
                int currentIndex = desc.mRelatedMaps.getCurrentIndex();
                for (int i = 0; i < relatedMapCount; i++)
                {
                    MapDescriptor element = desc.mRelatedMaps.getElement(currentIndex, i);
                    string imageName = element.getImageName(col, row);
                    string imageRemoteUrl = element.getDetail().getImageRemoteUrl(col, row);
                    int mode = element.isPackageMode() ? 2 : 0;
                    FileInputStream file = FileDB.getFile(imageName, imageRemoteUrl, decryptStream, mode, desc.getDetail().mMapVersion, null);
                    if (file != null)
                    {
                        desc.mRelatedMaps.setCurrentIndex(i);
                        return file;
                    }
                }
            }
            return null;
        }
    }
}
