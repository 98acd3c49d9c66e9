/*
 * Saves or deletes the map tiles and elevation tiles that cover a bounding box. The constructor
 * builds one row per zoom level of a network atlas, in reverse order of the atlas's map
 * references, plus a final row for height data, each labeled with an estimated size. load turns
 * the box into tile column and row ranges per level and hands each range, with a mapper giving
 * local path and remote URL, to loadMap, which downloads missing files or deletes existing ones
 * and updates the base class's counters and progress.
 */
using System;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.elevation;
using shared.valderen.util;
using pelvabex.map.descriptor;
using pelvabex.io;
using valderen.elevation;

namespace pelvabex.map
{
    public class TileMapPreloader : MapPreloader
    {
        /// <summary>
        /// Two opposite corners of the area; their order does not matter because loadMap sorts the
        /// ranges.
        /// </summary>
        public Coordinate[] mBounding;

        /// <summary>
        /// Map references of the atlas; the rows and load use them in reverse order.
        /// </summary>
        public MapReference[] mMap;

        public bool mHasHeightMap;

        /// <summary>
        /// load_delete true means save and false means delete the area. Zoom rows appear only when
        /// the atlas type has the TYPE_NET bit. The last row is kept for height data.
        /// </summary>
        public TileMapPreloader(Coordinate[] bounding, MapAtlas atlas, bool load_delete) : base(load_delete ? StringTable.mCmdKarteSpeichern : StringTable.mCmdKarteLoeschenArea, load_delete)
        {
            mBounding = bounding;
            mMap = atlas.getMapReferences();
            // A non-network atlas gets no zoom rows, only the height-data row that setlength still
            // reserves.
            int zoomRowCount = (atlas.mType & MapDescriptorBase.TYPE_NET) == 0 ? 0 : mMap.Length;
            setlength(zoomRowCount + 1);
            for (int i = 0; i < zoomRowCount; i++)
            {
                // Row i shows mMap[zoomRowCount - i - 1]; with 3 references, row 0 shows reference
                // 2.
                addItemsForOneZoomStep(i, mMap[zoomRowCount - i - 1], null);
            }
            // Without a default elevation model the last row is reserved but never filled.
            if (Elevations.getDefaultModel() != null)
            {
                addItemsForOneZoomStep(zoomRowCount, null, StringTable.mHeightData);
            }
        }

        /// <summary>
        /// Labels row i with a name and a size text; maxProgress carries the estimated tile count
        /// for map rows and stays 0 for the height row.
        /// </summary>
        public virtual void addItemsForOneZoomStep(int i, MapReference curMapRef, string displayNameOverride)
        {
            int[] maxProgress = new int[1];
            string name;
            string sizeText;
            if (curMapRef == null)
            {
                name = displayNameOverride;
                sizeText = "< 1.0MB";
            }
            else
            {
                name = ((displayNameOverride != null) ? displayNameOverride : curMapRef.mMapType);
                sizeText = getEstimatedMapSizeString(curMapRef.getMap(), maxProgress);
            }
            // Compared by reference with the string table entry; only the height row passes false
            // for the second flag.
            if (displayNameOverride == StringTable.mHeightData)
            {
                setMapItem(i, name + " (" + sizeText + ")", null, maxProgress[0], true, false, null, null);
                return;
            }
            setMapItem(i, name + " (" + sizeText + ")", null, maxProgress[0], true, true, null, null);
        }

        /// <summary>
        /// Projects the box corners to pixel coordinates of md, divides the area by the square of
        /// mTiledHeight to get tiles and counts half a byte per pixel. Example: a 2560 x 1280 pixel
        /// box with 256-pixel tiles gives ceil(3276800 / 65536) = 50 tiles of 32768 bytes, about
        /// 1.6 MB.
        /// </summary>
        public virtual string getEstimatedMapSizeString(MapDescriptor md, int[] retMaxProgress)
        {
            int[] fromXy = md.toXyPoint(mBounding[0]);
            int[] toXy = md.toXyPoint(mBounding[1]);
            float width = MathUtil.absInt(fromXy[0] - toXy[0]);
            float height = MathUtil.absInt(fromXy[1] - toXy[1]);
            int mTiledHeight = md.getDetail().mTiledHeight;
            int bytesPerTile = mTiledHeight * mTiledHeight / 2;
            double tileCount = MathJava.ceil(width * height / (mTiledHeight * mTiledHeight));
            double megabytes = tileCount / 1000000.0 * bytesPerTile;
            // The tile count becomes the row's progress maximum when the caller passes an array.
            if (retMaxProgress != null && retMaxProgress.Length != 0)
            {
                retMaxProgress[0] = (int)tileCount;
            }
            if (megabytes < 1.0)
            {
                return "< 1.0MB";
            }
            return "ca." + StringHelper.formatDouble(megabytes, 1) + " MB";
        }

        public override void load()
        {
            // Processes only the map references that the atlas type gave rows. Index i
            // lines up with the reversed row order set up in the constructor.
            for (int i = 0; i < mLength - 1; i++)
            {
                int mapIndex = mMap.Length - i - 1;
                MapDescriptor map = mMap[mapIndex].getMap();
                string directory = StringHelper.ensureSlashAtTheEnd(FileIo.getDirectoryFromPath(map.getFilePath()));
                int[] fromXy = map.toXyPoint(mBounding[0]);
                int[] toXy = map.toXyPoint(mBounding[1]);
                int mTiledHeight = map.getDetail().mTiledHeight;
                // Pixel positions become tile indices by integer division by the tile height; x
                // 1000 with 256-pixel tiles is column 3.
                int colStart = fromXy[0] / mTiledHeight;
                int rowStart = fromXy[1] / mTiledHeight;
                int colEnd = toXy[0] / mTiledHeight;
                int rowEnd = toXy[1] / mTiledHeight;
                // Local names point into the directory of the map's own file.
                var colRowNameMapper = new MapTileNameMapper(map, directory);
                loadMap(i, colStart, rowStart, colEnd, rowEnd, colRowNameMapper);
            }

            // Height data goes in the last row, with ranges taken from the elevation model's own
            // grid instead of pixel math.
            var defaultModel = Elevations.getDefaultModel();
            if (defaultModel != null)
            {
                var colRowNameMapper = new ElevationTileNameMapper(defaultModel);
                int[] fromColRow = defaultModel.getColRow(mBounding[0]);
                int[] toColRow = defaultModel.getColRow(mBounding[1]);
                int colStart = fromColRow[0];
                int rowStart = fromColRow[1];
                int colEnd = toColRow[0];
                int rowEnd = toColRow[1];
                loadMap(mLength - 1, colStart, rowStart, colEnd, rowEnd, colRowNameMapper);
            }
        }

        /// <summary>
        /// Visits every column and row of the inclusive ranges after sorting them. Existing files
        /// count in mNumExist and are deleted in delete mode; missing files are downloaded in save
        /// mode and counted in mNumDownloads and, on success, mNumDownloadsOK.
        /// </summary>
        public virtual void loadMap(int zoomLevel, int colStart, int rowStart, int colEnd, int rowEnd, ColRowNameMapper nameMapper)
        {
            if (colStart > colEnd)
            {
                int swap = colStart;
                colStart = colEnd;
                colEnd = swap;
            }
            if (rowStart > rowEnd)
            {
                int swap = rowStart;
                rowStart = rowEnd;
                rowEnd = swap;
            }
            var progress = 0;
            int failuresInARow = 0;
            for (int j = colStart; j <= colEnd; j++)
            {
                for (int k = rowStart; k <= rowEnd; k++)
                {
                    // An unselected row or a cancel leaves the inner row loop for this column.
                    if (!mZoomLevel[zoomLevel].isSelected(0) || isCanceled())
                    {
                        break;
                    }
                    // Progress counts each visited tile, whether it exists, is deleted or is
                    // downloaded.
                    mProgress[zoomLevel].setValue(progress = progress + 1);
                    string name = nameMapper.getName(j, k);
                    string rname = nameMapper.getRName(j, k);
                    if (FileIo.exists(name))
                    {
                        if (mDeleteMode)
                        {
                            try
                            {
                                FileIo.delete(name);
                            }
                            catch (Exception)
                            {
                                // A failed delete is only logged; the tile still counts as
                                // existing.
                                Log.println("MAP DELETE ERROR!!!");
                            }
                        }
                        mNumExist++;
                    }
                    else if (!mDeleteMode)
                    {
                        mNumDownloads++;
                        try
                        {
                            // A null result counts as a failure, and any success resets the run of
                            // failures.
                            if (NetContentLoader.getInstance().downloadFileMarker(name, rname, -1, null) == null)
                            {
                                failuresInARow++;
                            }
                            else
                            {
                                mNumDownloadsOK++;
                                failuresInARow = 0;
                            }
                            continue;
                        }
                        catch (Exception ex)
                        {
                            ExceptionEx.printStackTrace(ex);
                            failuresInARow++;
                            // Failures are tolerated up to 10 in a row, null results included; an
                            // exception that makes it 11 is rethrown and ends the load.
                            if (failuresInARow <= 10)
                            {
                                continue;
                            }
                            throw ex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing to do when the preload finishes.
        /// </summary>
        public override void completion(bool ok)
        {
        }

        /// <summary>
        /// Gives a map tile its local file under the given directory and its remote URL from the
        /// descriptor details.
        /// </summary>
        public class MapTileNameMapper : ColRowNameMapper
        {
            private readonly MapDescriptor md;
            private readonly string path;

            public MapTileNameMapper(MapDescriptor md, string path)
            {
                this.md = md;
                this.path = path;
            }

            public virtual string getName(int col, int row)
            {
                return md.getDetail().getImageName(path, col, row);
            }

            public virtual string getRName(int col, int row)
            {
                return md.getDetail().getImageRemoteUrl(col, row);
            }
        }

        /// <summary>
        /// Gives elevation tiles a local path from the model and no remote name.
        /// </summary>
        public class ElevationTileNameMapper : ColRowNameMapper
        {
            private readonly IElevationModel model;

            public ElevationTileNameMapper(IElevationModel model)
            {
                this.model = model;
            }

            public virtual string getName(int col, int row)
            {
                return model.getTilePath(col, row);
            }

            public virtual string getRName(int col, int row)
            {
                return null;
            }
        }

        /// <summary>
        /// Lets loadMap handle map and elevation tiles alike: getName is the local file checked,
        /// deleted or written, getRName the remote source passed to the download.
        /// </summary>
        public interface ColRowNameMapper
        {
            string getName(int col, int row);

            string getRName(int col, int row);
        }
    }
}
