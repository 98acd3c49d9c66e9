/*
 * Supplies terrain heights from tiled binary height files and fetches whole tiles in the
 * background. A point lookup turns a coordinate into fractional grid x/y through the
 * MapDescriptor. It then loads the tile file covering that cell into one cached buffer and
 * bilinearly interpolates the four surrounding samples. Tile requests go into a locked queue that
 * run() drains twice, first from local storage and then with network access, handing each finished
 * tile to notifyTile. Every instance registers itself in the static Instances list, so
 * notifyHeightMapsChanged can re-point all of them at a new map; init clears the cache so the next
 * lookup reloads.
 */
using System;
using pelvabex.io;
using pelvabex.location;
using pelvabex.track;
using pelvabex.util;
using pelvabex.map.descriptor;
using shared.valderen.location;
using FileDB = shared.valderen.io.FileDB;
using shared.valderen.util;
using shared.valderen.track;


namespace pelvabex.map
{

    public class ElevationMap : java.lang.ObjectJava, java.lang.Runnable
    {
        public const int TASK_ID = 18;

        /// <summary>
        /// Queue entry for one tile: its grid position, its base file name, and the raw bytes of
        /// its .npg height file and .loc file once processItemsInQueue has loaded them.
        /// </summary>
        public class ElevationTile : java.lang.ObjectJava
        {
            public int mX;
            public int mY;
            public String mFilename;
            public byte[] mHeightdata;
            public byte[] mLocdata;

            public ElevationTile(int x, int y, String filename)
            {
                mX = x; mY = y; mFilename = filename;
            }

            /// <summary>
            /// Hashing and equality use only mFilename, so two tiles with different x/y but the
            /// same name count as the same queue entry; requestTile and breakTile rely on this.
            /// </summary>
            public override int hashCode()
            {
                return mFilename.hashCode();
            }

            public override int GetHashCode()
            {
                return hashCode();
            }

            public override bool Equals(Object other)
            {
                return (other is ElevationTile) && mFilename.Equals(((ElevationTile)other).mFilename);
            }

            public override String ToString()
            {
                return "#ElevationTile " + mFilename + " " + mHeightdata + ", " + mLocdata;
            }
        }


        /// <summary>
        /// Filled by the constructor; initStatic drops the whole list.
        /// </summary>
        public static VectorNS< ElevationMap> Instances;

        public MapDescriptor mMap;
        public String mMapPath;
        public String mMapName;
        public MapDescriptor.Details mDetails;
        /// <summary>
        /// mBuf holds the bytes of the height file named mMapName, cached between getAltitude
        /// calls; it is null when nothing is loaded or the file was not found.
        /// </summary>
        public byte[] mBuf;
        public VectorNS<ElevationTile> mQueue;
        /// <summary>
        /// Set by breakAll and cleared by processItemsInQueue when it stops at the next tile.
        /// </summary>
        public bool mBreak = false;
        /// <summary>
        /// Count of tiles added by requestTile minus tiles finished by processItemsInQueue.
        /// </summary>
        public int mSize;


        /// <summary>
        /// Re-initialises every registered instance with the new descriptor, which also discards
        /// each one's cached height buffer.
        /// </summary>
        public static void notifyHeightMapsChanged(MapDescriptor heightMap)
        {
            if (Instances != null)
            {
                foreach (ElevationMap l in Instances)
                {
                    l.init(heightMap);
                }
            }
        }

        public static void initStatic()
        {
            Instances = null;
        }
      
        private void initMembers()
        {
            mQueue = new VectorNS<ElevationTile>();
        }

        public ElevationMap(MapDescriptor map)
        {
            initMembers();
            if (Instances == null)
            {
                Instances = new VectorNS<ElevationMap>();
            }
            Instances.addElement(this);
            init(map);
        }

        /// <summary>
        /// Resets the lookup cache as well as the map fields: clearing mBuf and mMapName makes the
        /// next getAltitude reload its tile from the new map path.
        /// </summary>
        public virtual void init(MapDescriptor map)
        {
            mMap = map;
            mDetails = mMap.getDetail();
            mMapPath = mMap.getMapPath(MapDescriptorBase.IncludePkFileInPath);
            mBuf = null;
            mMapName = null;
        }

        public virtual MapDescriptor[] getOfflineHeightMaps()
        {
            return null;
        }

        /// <summary>
        /// Replaces track point altitudes with terrain heights, but only for tracks of two or more
        /// points that the map covers. A point is overwritten when its altitude is zero or below,
        /// or when the four grid samples around it spread less than 40. In cells whose corner
        /// heights spread 40 or more, an existing positive altitude is kept. Points whose lookup
        /// fails are left unchanged.
        /// </summary>
        public virtual void setAltitude(Track t)
        {
            try
            {
                if (t != null)
                {
                    VectorNS<TrackPoint> trkpts = t.getTrackPoints();
                    int n = trkpts.size();
                    if (n > 1 && mMap.containsLocation(trkpts))
                    {
                        for (int j = 0; j < n; j++)
                        {
                            Coordinate c = trkpts.elementAt(j);
                            float orgAlt = c.getAltitude();
                            int[] values = getAltitudeAndHeightDiff(c);
                            if (values == null)
                            {
                                continue;
                            }
                            int alt = values[0];
                            int hd = values[1];

                            if (orgAlt <= 0f || hd < 40)
                            {
                                c.setAltitude(alt);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                ExceptionEx.printStackTrace(e);
            }
        }

        /// <summary>
        /// Returns the interpolated height, or 0 when the lookup failed.
        /// </summary>
        public virtual int getAltitude(Coordinate c)
        {
            int[] values = getAltitudeAndHeightDiff(c);
            if (values != null && values.Length > 0)
            {
                return values[0];
            }
            return 0;
        }

        public virtual int[] getAltitudeAndHeightDiff(Coordinate c)
        {
            return getAltitudeAndHeightDiff(c, true);
        }

        /// <summary>
        /// Converts the coordinate to fractional grid x/y and delegates; any exception, including a
        /// failed file read rethrown by getAltitude, is printed and turned into null.
        /// </summary>
        public virtual int[] getAltitudeAndHeightDiff(Coordinate c, bool useNet)
        {
            try
            {
                float[] ff = mMap.toXyPointFloat(c);
                return getAltitude(mMap, ff[0], ff[1], useNet);
            }
            catch (Exception e)
            {
                ExceptionEx.printStackTrace(e);
            }
            return null;
        }

        /// <summary>
        /// Same as getAltitude(Coordinate) but passes useNet false, so the file mode is chosen for
        /// local access.
        /// </summary>
        public virtual int getLocalAltitude(Coordinate c)
        {
            int[] values = getAltitudeAndHeightDiff(c, false);
            if (values != null && values.Length > 0)
            {
                return values[0];
            }
            return 0;
        }


        /// <summary>
        /// Starts from ±1000000 sentinels, so an empty array yields {1000000, -1000000};
        /// getAltitude passes four values.
        /// </summary>
        public virtual int[] getMinMaxHeight(int[] values)
        {
            int min = 1000000;
            int max = -1000000;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < min)
                {
                    min = values[i];
                }
                if (values[i] > max)
                {
                    max = values[i];
                }
            }
            return new int[] { min, max };
        }


        /// <summary>
        /// Returns {interpolated height, max minus min of the four corner samples}. The integer
        /// cell (ix, iy) picks the tile file, which is read again only when its name differs from
        /// the cached mMapName, so consecutive lookups in one tile reuse mBuf.
        /// </summary>
        public virtual int[] getAltitude(MapDescriptor md, float fx, float fy, bool useNet)
        {
            // Network loading is attempted only when the application reports a connection.
            if (useNet && !pelvabex.apps.common.Application.hasNet())
            {
                useNet = false;
            }

            // The cast truncates, so fx = 10.25 gives cell column 10 with fraction 0.25.
            int ix = (int)fx;
            int iy = (int)fy;
            MapDescriptor.Details dte = md.getDetail();
            String fn = dte.getImageNameFromXY(md.getMapPath(MapDescriptorBase.IncludePkFileInPath),
                                               ix, iy, true);

            if (mBuf == null || mMapName == null || !fn.Equals(mMapName))
            {
                // The name is stored before the read. If the file is missing, mBuf stays null
                // and lookups return the "no data" value until the name changes.
                mMapName = fn;
                mBuf = null;
                FileInputStream dis = null;
                try
                {
                    dis = FileDB.getFile(fn, null, md.getFileMode(useNet));
                    if (dis != null)
                    {
                        mBuf = dis.readFully();
                    }
                }
                catch (Exception e)
                {
                    // Read failures propagate to the caller; the finally block still closes the
                    // stream.
                    throw e;
                }
                finally
                {
                    if (dis != null)
                    {
                        dis.close();
                    }
                }
            }

            // Bilinear weights: fmx and fmy are the fractional offsets inside the cell, mx and my
            // their complements.
            float fmx = fx - ix, mx = 1 - fmx;
            float fmy = fy - iy, my = 1 - fmy;

            int w = md.getDetail().mTiledWidth;
            // A neighbour sample is read only if it lies in the same tile file as the cell;
            // otherwise alt0 is reused, since mBuf holds just one file.
            int alt0 = getAltValue(ix, iy, w);
            int alt1 = fn.Equals(dte.getImageNameFromXY(md.getMapPath(MapDescriptorBase.IncludePkFileInPath),
                                                        ix + 1, iy, true)) ? getAltValue(ix + 1, iy, w) : alt0;
            int alt2 = fn.Equals(dte.getImageNameFromXY(md.getMapPath(MapDescriptorBase.IncludePkFileInPath),
                                                        ix, iy + 1, true)) ? getAltValue(ix, iy + 1, w) : alt0;
            int alt3 = fn.Equals(dte.getImageNameFromXY(md.getMapPath(MapDescriptorBase.IncludePkFileInPath),
                                                        ix + 1, iy + 1, true)) ? getAltValue(ix + 1, iy + 1, w) : alt0;
            // Worked example: fmx = 0.25, fmy = 0.5, alt0 = 100, alt1 = 200, alt2 = 120, alt3 =
            // 220 gives alt01 = 125, alt23 = 145 and alt = 135; the height spread is 220 - 100 =
            // 120.
            float alt01 = alt0 * mx + alt1 * fmx;
            float alt23 = alt2 * mx + alt3 * fmx;

            float alt = alt01 * my + alt23 * fmy;

            int[] min_max = getMinMaxHeight(new int[] { alt0, alt1, alt2, alt3 });


            // The height is truncated toward zero by the int cast.
            return new int[] { (int)alt, min_max[1] - min_max[0] };
        }

        /// <summary>
        /// Reads one sample from mBuf, returning -1 when no buffer is loaded or the offset runs
        /// past its end. Coordinates are reduced modulo the tile width w, and rows are w + 1
        /// samples long at 2 bytes each. For w = 256, x = 3, y = 2 the offset is (2 * 257 + 3) * 2
        /// = 1034.
        /// </summary>
        public virtual int getAltValue(int x, int y, int w)
        {
            if (mBuf == null)
            {
                return -1;
            }
            x = x % w;
            y = y % w;
            int offs = (y * (w + 1) + x) * 2;
            if (offs >= mBuf.Length)
            {
                return -1;
            }
            // Big-endian signed 16-bit: the high byte is sign-extended through sbyte and the low
            // byte masked to 0..255, so bytes 0xFF 0x38 give -200.
            return (((sbyte)mBuf[offs]) << 8) | (mBuf[offs + 1] & 0xFF);
        }


        /// <summary>
        /// Hook called after each tile is handled, including tiles marked with the ERROR prefix;
        /// this base version only logs.
        /// </summary>
        public virtual void notifyTile(ElevationTile tile)
        {
            Log.println("notifyTile: " + tile);
        }


        public virtual void run()
        {
            // First load from local storage only, then allow loading from the net
            processItemsInQueue(true);
            processItemsInQueue(false);
        }

        /// <summary>
        /// Works on a copy of the queue taken under the lock, so requestTile can add tiles
        /// meanwhile; those are picked up only by a later run. With dont_connect_to_net set, the
        /// first tile without local height data ends the pass, leaving it and all later tiles
        /// queued for the network pass. In the network pass, a tile that still has no height data
        /// gets "ERROR " prefixed to its file name. It then goes through the same removal and
        /// notifyTile steps as a loaded one.
        /// </summary>
        public virtual void processItemsInQueue(bool dont_connect_to_net)
        {
            VectorNS<ElevationTile> my_queue = null;
            lock (this)
            {
                my_queue = (VectorNS<ElevationTile>)mQueue.clone();
            }
            MapDescriptor dd = mMap;

            int s = my_queue.size();
            for (int i = 0; i < s; i++)
            {
                // A pending breakAll stops the pass here, between tiles; the flag is consumed, so
                // the second pass in run proceeds with whatever is queued at that point.
                if (mBreak)
                {
                    mBreak = false;
                    return;
                }
                ElevationMap.ElevationTile tile = my_queue.elementAt(i);

                byte[] fileData = null;
                byte[] locData = null;
                try
                {
                    // Load tile height
                    String lFilename = tile.mFilename + ".npg";
                    // getFileMode gets true only in the network pass.
                    FileInputStream dis = FileDB.getFile(lFilename, null, dd.getFileMode(!dont_connect_to_net));
                    if (dis != null)
                    {
                        try
                        {
                            fileData = dis.readFully();
                        }
                        finally
                        {
                            dis.close();
                        }
                    }

                    // Load tile location
                    String fn2 = tile.mFilename + ".loc";
                    FileInputStream fis2 = FileDB.getFile(fn2, null, dd.getFileMode(!dont_connect_to_net));
                    if (fis2 != null)
                    {
                        try
                        {
                            locData = fis2.readFully();
                        }
                        finally
                        {
                            fis2.close();
                        }
                    }
                }
                catch (java.lang.InterruptedException)
                {
                    mQueue.removeAllElements();
                    return;
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("ELEVATIONMAP processItemsInQueue Laden fehlgeschlagen", e);
                    ExceptionEx.printStackTrace(e);
                }
                tile.mHeightdata = fileData;
                tile.mLocdata = locData;
                if (fileData == null)
                {
                    if (dont_connect_to_net)
                    {
                        return;
                    }
                    tile.mFilename = "ERROR " + tile.mFilename;
                }

                if (tile != null)
                {
                    lock (this)
                    {
                        mQueue.removeElement(tile);
                    }
                    mSize--;
                    notifyTile(tile);
                }
            }
        }


        /// <summary>
        /// Queues the tile for the grid cell unless a tile with the same file name is already
        /// waiting, then schedules this object on the executor so run drains the queue. The
        /// returned name is the key that breakTile accepts.
        /// </summary>
        public virtual String requestTile(int x, int y)
        {
            String fn = mDetails.getImageNameFromXY(mMapPath, x, y, false);
            ElevationTile tile = new ElevationTile(x, y, fn);
            lock (this)
            {
                if (!mQueue.contains(tile))
                {
                    mSize++;
                    mQueue.addElement(tile);
                }
            }

            Executor.exec(this, ExecutorId.ELEVATION, 0, false);
            return fn;
        }

        public virtual String getTilePath(int x, int y)
        {
            return mDetails.getImageNameFromXY(mMapPath, x, y, false);
        }


        /// <summary>
        /// Reports whether any tile is still queued, including tiles a running pass has picked up
        /// but not yet finished.
        /// </summary>
        public virtual bool hasToLoad()
        {
            return !mQueue.isEmpty();
        }

        /// <summary>
        /// Equality uses only the file name, so a tile with dummy coordinates finds the queued
        /// entry.
        /// </summary>
        public virtual bool breakTile(String fn)
        {
            lock (this)
            {
                return mQueue.removeElement(new ElevationTile(-1, -1, fn));
            }
        }

        public virtual void breakAll()
        {
            lock (this)
            {
                breakAll(false);
            }
        }

        /// <summary>
        /// Empties the queue and asks a running pass to stop at its next tile; hardbreak also sets
        /// the shared HttpConnectionEx break flag.
        /// </summary>
        public virtual void breakAll(bool hardbreak)
        {
            lock (this)
            {
                mQueue.removeAllElements();
                mBreak = true;
                if (hardbreak)
                {
                    HttpConnectionEx.mBreak = true;
                }
            }
        }
    }
}
