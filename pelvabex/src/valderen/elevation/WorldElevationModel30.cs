/*
 * Reads ground elevation from a world grid of gzip-compressed tiles, each 500 arc seconds square
 * and holding 501 by 501 two-byte samples one arc second apart. Longitude is shifted to 0..360 and
 * latitude to 0..180 counted south from the north pole. Dividing by RASTER gives the tile column
 * and row, and dividing by RESOLUTION gives the sample position in arc seconds. getFilePathName
 * turns column and row into a path, inside a matching .pk file when setRootPath found one, and
 * getData inflates that file. The last tile read is cached in mData, and ElevationNetQueue drives
 * background loads through getTileData(path) and onNotifyTile.
 */
using System;
using java.util.zip;
using pelvabex.io;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.elevation;
using shared.valderen.io;
using pelvabex.util;

namespace valderen.elevation
{
   public class WorldElevationModel30 : ElevationNetQueue, IElevationModel
   {
       /// <summary>
       /// Tiles sit in folders of 100 by 100 and subfolders of 20 by 20 columns and rows; see
       /// getFilePathName.
       /// </summary>
       public const int DELIMITER_2 = 20;
       public const int DELIMITER_1 = 100;
       public const string PATH_EXT = "WorldElevationModel30";
       public const int RASTER_SIZE = 500;
       public const int DATA_LEN = 500 * 500 * 2;
       /// <summary>
       /// One arc second in degrees, so lon / RESOLUTION is a position in arc seconds.
       /// </summary>
       public const double RESOLUTION = 1.0d/3600.0d;
       /// <summary>
       /// Tile edge in degrees, equal to RASTER_SIZE * RESOLUTION, i.e. 7.2 tiles per degree.
       /// </summary>
       public const double RASTER = 5.0d/36.0d;

       public byte[] mData;
       /// <summary>
       /// Column and row of the tile held in mData; meaningful only while mData is not null.
       /// </summary>
       public int mCur_c, mCur_r;

       public string mElevationRootPath = null;
       public string mElevationPath = null;

       /// <summary>
       /// Rewritten by every getFilePathName call with lookupPk true; null means the plain folder
       /// tree under the given path is used.
       /// </summary>
       public string mPkFileName = null;
       public bool mNetworkRetrievalEnabled = true;
       /// <summary>
       /// Bit 16 means network retrieval is on. Once set, the value 2 is kept by
       /// setNetworkRetrievalEnabled. The value is passed straight to FileDB.getFile for non-.pk
       /// paths.
       /// </summary>
       public int mFileDBMode;

    // listeners
       public VectorNS<IElevationTileListener> mListeners = null;
    // all available pk files (pc only)
       public VectorNS<string> mPkFiles = new VectorNS<string>();


       public WorldElevationModel30() : base()
       {
	   mFileDBMode = 16;
       }


       public virtual int getElevation(Coordinate point)
       {
	   return getElevation(point, isNetworkRetrievalEnabled());
       }

    // with networkretrieval
       public virtual int getElevation(Coordinate point, bool useNetIo)
       {
	   // Example: lon 10.1 and lat 47.3 normalise to 10.1 and 42.7. That gives c = 72 (72.72), r =
	   // 307 (307.44), x2 = 36360 and y2 = 153720.
	   double lon = normalizeLon(point.getLongitude());
	   double lat = normalizeLat(point.getLatitude());

	   int c = (int)(lon / RASTER);
	   int r = (int)(lat / RASTER);

	   double x2 = (lon / RESOLUTION);
	   double y2 = (lat / RESOLUTION);

       // check for networkretrieval
       bool nr = isNetworkRetrievalEnabled();
       // The requested mode applies only to the tile load; it is set back below.
       if (nr != useNetIo)
	   {
	       setNetworkRetrievalEnabled(useNetIo);
	   }

       // path
       if (mData == null || (mCur_c != c || mCur_r != r))
	   {
	       // A failed read leaves mData null, so the next call tries again.
	       string path = getFilePathName(mElevationPath, c, r, true, true);
	       if (path != null)
	       {
		   mData = getData(path, new byte[(RASTER_SIZE + 1) * (RASTER_SIZE + 1) * 2]);
		   mCur_c = c;
		   mCur_r = r;
	       }
	   }

       // with NR?
       if (nr != useNetIo)
	   {
	       setNetworkRetrievalEnabled(nr);
	   }

       if (mData != null)
       {
	       // getValue reduces x2 and y2 modulo 500, so the example reads sample 360 of row 220 in
	       // tile 72/307.
	       return getValue(mData, x2, y2, RASTER_SIZE + 1);
       }
       return -1;
       }

       public virtual int[] getColRow(Coordinate point)
       {
	   double lon = normalizeLon(point.getLongitude());
	   double lat = normalizeLat(point.getLatitude());
	   int c = (int)(lon / RASTER);
	   int r = (int)(lat / RASTER);
	   return new int[] {c, r};
       }

       public virtual int[] getTileNumber(Coordinate point)
       {
	   return getColRow(point);
       }

       /// <summary>
       /// Reads the tile once; throws when it is not at hand.
       /// </summary>
       public virtual void ensureDataExists(int col, int row)
       {
	   // The bytes read are thrown away; mData and the cached column and row stay as they were.
	   if (getTileData(col, row) == null)
	   {
	       throw new java.io.IOException("elevation tile " + col + "/" + row + " not available");
	   }
       }

       public virtual Coordinate getCoord(int col, int row)
       {
	   // Rows count southward, so r * RASTER is the tile's north edge and c * RASTER its west
	   // edge; column 72, row 307 give about 47.361 N, 10.0 E.
	   double lat = row * RASTER;
	   double lon = col * RASTER;
	   lat = deNormalizeLat(lat);
	   lon = deNormalizeLon(lon);
	   return new Coordinate(lat, lon, 0);
       }

       public virtual double[] getLatLonFromColRow(int c, int r)
       {
	   double lat = r * RASTER;
	   double lon = c * RASTER;
	   lat = deNormalizeLat(lat);
	   lon = deNormalizeLon(lon);
	   return new double[]{lat, lon};
       }

       public virtual int[] getElevationAndHeightDiff(Coordinate point)
       {
	   double lon = normalizeLon(point.getLongitude());
	   double lat = normalizeLat(point.getLatitude());

	   int c = (int)(lon / RASTER);
	   int r = (int)(lat / RASTER);

	   double x2 = (lon / RESOLUTION);
	   double y2 = (lat / RESOLUTION);

	   mElevationRootPath = mElevationRootPath + PATH_EXT;
       // path
       if (mData == null || (mCur_c != c || mCur_r != r))
	   {
	       string path = getFilePathName(mElevationPath, c, r, true, true);
	       if (path != null)
	       {
		   mData = getData(path, new byte[(RASTER_SIZE + 1) * (RASTER_SIZE + 1) * 2]);
		   mCur_c = c;
		   mCur_r = r;
	       }
	   }

       if (mData != null)
       {
		// ix and iy are whole arc seconds; x3 and y3 are the fractional parts used as bilinear
		// weights.
		int ix = (int)x2;
	   int iy = (int)y2;



	   double x3 = x2 - ix;
	   double x4 = 1.0f - x3;
	   double y3 = y2 - iy;
	   double y4 = 1.0f - y3;

	       int e = getValue(mData, ix, iy, RASTER_SIZE + 1);
	       int e1 = e, e2 = e, e3 = e, e4 = e;
	       // East and south neighbours are read only while ix + 1 and iy + 1 stay in the cached
	       // tile. On the last sample column or row, all four corners equal e, so the height is e
	       // and the difference is 0.
	       int c1 = (ix + 1) / RASTER_SIZE;
	       int r1 = (iy + 1) / RASTER_SIZE;
	       if (c1 == c && r1 == r)
	       {
		   e1 = getValue(mData, ix + 1, iy, RASTER_SIZE + 1);
		   e2 = getValue(mData, ix, iy + 1, RASTER_SIZE + 1);
		   e3 = getValue(mData, ix + 1, iy + 1, RASTER_SIZE + 1);
		   }

	// Example: e 100, e1 120, e2 110, e3 130 with x3 0.25 and y3 0.5 give h1 105, h2 115, h 110
	// and a difference of 30.
	double h1 = e * x4 + e1 * x3;
	double h2 = e2 * x4 + e3 * x3;

	double h = h1 * y4 + h2 * y3;
	int[] mima = getMinMaxHeight(new int[]{e, e1, e2, e3});
	int hd = mima[1] - mima[0];


	       return new int[]{(int)h, hd};
       }
       return null;
       }

       public virtual void composePathElevations(VectorNS<Coordinate> path)
       {
	   try
	   {
	       if (path != null)
	       {
		   int num = path.size();
		   // Paths with fewer than two points are left unchanged.
		   if (num > 1)
		   {
		       foreach (Coordinate c in path)
		       {
			   float origh = c.getAltitude();
			   int[] h = getElevationAndHeightDiff(c);
			   // Without elevation data for the point there is no height (null); it keeps its altitude.
			   if (h == null) continue;
			   int height = h[0];
			   int diff = h[1];
			   // The terrain height replaces an unset altitude (0 or below) or any altitude where
			   // the four surrounding samples differ by less than 40. An existing altitude on
			   // steeper ground is kept.
			   if (origh <= 0 || diff < 40)
			   {
			       c.setAltitude(height);
			   }
		       }
		   }
	       }
	   }
	   catch (System.Exception e)
	   {
	       // One exception ends the whole pass, so the remaining points keep their altitudes.
	       ExceptionEx.printStackTrace(e);
	   }
       }

    //PC only
       public override string ToString()
       {
	   return getClass().getName();
       }

       // only for pc
       public virtual void setRootPath(string rootPath, string rootPathPk)
       {
	   // PATH_EXT is appended without a separator, so rootPath needs its own trailing separator
	   // for the tiles to sit in a subfolder.
	   this.mElevationRootPath = rootPath;
	   this.mElevationPath = this.mElevationRootPath + PATH_EXT;
	   if (rootPathPk != null)
	   {
	   try
	   {
	       // Fills mPkFiles, which lookupPkName searches; a failure is printed, not thrown.
	       pelvabex.io.FileIo.dir2Vector(rootPathPk, mPkFiles, ".pk", ".tmp");
	   }
	   catch (System.Exception e)
	   {
	       ExceptionEx.printStackTrace(e);
	   }
	   }
       }

       public virtual string getTilePath(int col, int row)
       {
           return getFilePathName(mElevationPath, col, row, true, true);
       }

       public virtual int toCol(int x)
       {
           // x is in arc seconds from the normalised origin, so 36360 / 500 gives column 72.
           return x / RASTER_SIZE;
       }

       public virtual int toRow(int y)
       {
           return y / RASTER_SIZE;
       }

       public virtual void setNetworkRetrievalEnabled(bool enabled)
       {
            // Once the mode is 2 it stays 2 whatever is passed; otherwise true sets 16 and false
            // sets 0.
            if (2 == mFileDBMode) // overwrite if local_only was set
	    {
	        mFileDBMode = 2;
	    }
	    else if (enabled)
	    {
	        mFileDBMode = 16;
	    }
            else
	    {
                mFileDBMode = 0;
	    }
       }

       public virtual bool isNetworkRetrievalEnabled()
       {
           return (mFileDBMode & 16) != 0;
       }

    // colsize from 360 deg longitude /5
       public virtual int getColSize()
       {
           // 7.2 tiles per degree gives 2592 columns here and 1296 rows below.
           return 360 * 36 / 5;
       }

    // rowsize from 180 deg latitude /5
       public virtual int getRowSize()
       {
	   return 180 * 36 / 5;
       }

    // tile size, the rectangle of a cell, it's resolution
       public virtual int getTileSize()
       {
           return RASTER_SIZE;
       }

       public virtual void addElevationTileListener(IElevationTileListener listener)
       {
	   if (mListeners == null)
	   {
	       mListeners = new VectorNS<IElevationTileListener>();
	   }
	   // Each listener is added only once; removal does nothing while no list exists.
	   if (!(mListeners.contains(listener)))
	   {
	       mListeners.addElement(listener);
	   }
       }

       public virtual void removeElevationTileListener(IElevationTileListener listener)
       {
	   if (mListeners != null)
	   {
	       mListeners.removeElement(listener);
	   }
       }

       public virtual string requestElevationTile(int col, int row)
       {
           string path = getFilePathName(mElevationPath, col, row, true, true);
           // Loading happens later on the executor; the returned path is the name
           // breakRequestedElevationTile takes.
           addTileInQueue(new ElevationTile(col, row, path));
            return path;
       }

       public virtual byte[] getTileData(int col, int row)
       {
           string loadpath = getFilePathName(mElevationPath, col, row, true, true);
           return getData(loadpath, null);
       }

       public virtual byte[] getTileData(string path)
       {
           return getData(path, null);
       }

       /////////////////// UTILS ///////////////////////

    //elevation
       public virtual int getValue(byte[] data, double x, double y, int w)
       {
	// The remainder by 500 maps whole-world arc seconds to the in-tile sample, rounded to the
	// nearest. Each sample is two bytes, low byte first, so it is never negative. Readings above
	// 10000 are skipped by trying up to three samples further right. If all four fail, the last
	// one read is returned.
	x %= RASTER_SIZE;
	y %= RASTER_SIZE;
	int xx = (int)(x + 0.5f);
	int yy = (int)(y + 0.5f);
	// Example: column 360 of row 220 with w 501 starts at byte (220 * 501 + 360) * 2 = 221160.
	int pos = (yy * w + xx) * 2;

	int val = -1;
	for (int i = 0; (val < 0 || val > 10000) && i <= 3; i++)
	{
	    val = ((data[pos + 1] & 0xFF) << 8) | (data[pos] & 0xFF);
	    pos += 2;
	}
	return val;
       }

       public virtual string lookupPkName(string path, int c, int r)
       {
	   int[] bbox = new int[4];
	   foreach (string file in mPkFiles)
	   {
           StringTokenizer strtok = new StringTokenizer(file, "_.");
	       int i = 0;
           while (strtok.hasMoreTokens())
	       {
               string str = strtok.nextToken();
	           try
	           {
                   // Non-numeric tokens are skipped. A fifth integer overruns bbox, and its
                   // exception is swallowed, so the first four integers count.
                   bbox[i] = int.Parse(str.Trim());
	               i++;
		   }
	           catch (System.Exception)
	           {
	           }
	       }
	       // The four integers are read as min column, min row, max column, max row, inclusive;
	       // the first file whose box holds c and r wins.
	       if (i == 4)
	       {
		   if (c >= bbox[0] && c <= bbox[2] && r >= bbox[1] && r <= bbox[3])
		   {
		       return file;
		   }
	       }
	   }
	   return null;
       }




       // with ext .npg
       public virtual string getFilePathName(string path, int c, int r, bool addExt, bool lookupPk)
       {
	   java.lang.StringBuffer buf = new java.lang.StringBuffer();
	   if (lookupPk)
	   {
	       // With lookupPk false, whatever the previous call left here decides the prefix.
	       this.mPkFileName = this.lookupPkName(path, c, r);
               if (this.mPkFileName != null)
	       {
                   buf.append(this.mPkFileName);
                   buf.append("/");
	       }
           }
           if (this.mPkFileName == null)
	   {
               buf.append(path);
               if (!path.EndsWith("/"))
	       {
	       buf.append("/");
	   }
           }
	   // Example: c 72 and r 307 give 0_3/3_15/elevation_72_307.npg under the base path or the .pk
	   // name.
	   int dl1 = c / DELIMITER_1;
	   int dr1 = r / DELIMITER_1;
	   buf.append(dl1);
	   buf.append("_");
	   buf.append(dr1);
	   buf.append("/");
	   int dl2 = c / DELIMITER_2;
	   int dr2 = r / DELIMITER_2;
	   buf.append(dl2);
	   buf.append("_");
	   buf.append(dr2);
	   buf.append("/");
           buf.append(getFileName(c, r, addExt));
           return buf.ToString();
       }

       public virtual string getFileName(int c, int r, bool addExt)
       {
	   java.lang.StringBuffer buf = new java.lang.StringBuffer();
           buf.append("elevation_");
	   buf.append(c);
	   buf.append("_");
	   buf.append(r);
	   if (addExt)
	   {
               buf.append(".npg");
	   }
	   return buf.ToString();
       }



       /////////////////// GEO 30 Utils ///////////////////////

    // lat +90 .. -90 into 0 .. 180
   public virtual double normalizeLat(double lat)
       {
	// 47.3 becomes 42.7; the same formula also undoes itself, which deNormalizeLat relies on.
	return (90 - lat);
       }

    // lon -180..180 into 0..360
       public virtual double normalizeLon(double lon)
       {
	// -170 becomes 190; values already at or above 0 pass through.
	if (lon < 0)
	{
	    return 360 + lon;
	}
	return lon;
       }

    // lat of 0 .. 180 into +90 .. -90
   public virtual double deNormalizeLat(double lat)
       {
	return normalizeLat(lat);
       }

    // lon of 0..360 into -180..180
   public virtual double deNormalizeLon(double lon)
       {
	// 190 becomes -170, and 180 becomes -180.
	if (lon >= 180)
	{
	    return -(360 - lon);
	}
	return lon;
       }

       /////////////////// ZIP GZIP Utils ///////////////////////

    // get data and decompress, when data is given fill it in, otherwise create local instance
       public virtual byte[] getData(string fn, byte[] data)
       {
           FileInputStream input = null;
           try
           {
               // A given buffer is filled in place and returned; otherwise a fresh 501 by 501
               // sample buffer is made.
               if (data == null)
               {
                   data = new byte[(RASTER_SIZE + 1) * (RASTER_SIZE + 1) * 2];
               }

            // check for pk
            if (fn.IndexOf(".pk") != -1)
	    {
		// Paths that contain .pk are always fetched with mode 2, whatever mFileDBMode holds.
		input = FileDB.getFile(fn, null, 2);
            }
	    else
	    {
		input = FileDB.getFile(fn, null, mFileDBMode);
	    }
            if (input == null)
	    {
               // Callers treat null as a missing tile.
               return null;
	    }

               GZIPInputStream gin = new GZIPInputStream(input);

               int bytesRead = 0;
               int bytesToRead = data.Length;

               // Reads until the buffer is full or the stream ends; a short file returns the
               // buffer with its tail untouched.
               while (bytesRead < bytesToRead)
	       {
                   int result = gin.read(data, (int)bytesRead, (int)(bytesToRead - bytesRead));
                   if (result < 0)
                   {
                       break;
                   }
                   bytesRead += result;
               }
               return  data;
           }
           catch (System.Exception t)
           {
               throw t; // maybe proper solution to let ui catch this exceptions to popup
           }
           finally
           {
               try
               {
                   if (input != null)
                   {
                       // Runs on every path, including after an exception, which is rethrown to
                       // the caller.
                       input.close(); // free connection
                   }
               }
               catch (System.Exception)
               {
               }
           }
       }

       public virtual int[] getMinMaxHeight(int[] values)
       {
	// Starts beyond any 16-bit sample, so the first value sets both ends.
	int min = 1000000;
	int max = -1000000;
	for (int i=0; i<values.Length; i++)
	{
	    if (values[i] < min) min = values[i];
	    if (values[i] > max) max = values[i];
	}
       return new int[]{min, max};
       }

       // notify listeners (render for gui toolkit drawing)
       public virtual void onNotifyTile(ElevationTile tile)
       {
	   if (mListeners == null)
	   {
	       return;
	   }
	   foreach (IElevationTileListener listener in mListeners)
	   {
	       // Called by processTilesInQueue for each loaded or failed tile, on the thread running
	       // that loop.
	       listener.notifyTile(tile);
	   }
       }

       public virtual void breakAllRequestedElevationTiles(bool hardbreak)
       {
	   this.breakAll(hardbreak);
       }

       public virtual bool hasRequestedElevationTile()
       {
           return this.hasToLoad();
       }

       public virtual bool breakRequestedElevationTile(string fn)
       {
           return this.breakTile(fn);
       }
    }
}
