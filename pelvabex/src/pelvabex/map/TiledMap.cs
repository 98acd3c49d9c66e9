/*
 * Shows a map built from square image tiles: pixel positions become tile column and row numbers,
 * decoded tiles live in a fixed-size cache, and missing tiles are loaded either inline or by a
 * background loader. initMap reads tile size, grid size and path from the map descriptor and then
 * calls initSize, which sizes the view grid, the Cache and the Loader from the display size.
 * getViews and prepareImages queue uncached tiles on the Loader. Its run method first tries each
 * tile without downloading and, when net loading is on, passes the rest to a second runnable that
 * may download. Pixel coordinates are shifted by one tile before division, so the map has a
 * one-tile border on every side.
 */
namespace pelvabex.map
{
   using pelvabex.apps.common;
   using pelvabex.gui;
   using pelvabex.io;
   using pelvabex.location;
   using pelvabex.map.descriptor;
   using javax.microedition.lcdui;
   using shared.valderen.io;
   using shared.valderen.lang;
   using shared.valderen.util;
   using System;
   using java.lang;
using pelvabex.util;
   
   public class TiledMap:ObjectJava
   {
      /// <summary>
      /// Tile size, view size, map size including the border, the last origin given to hasToload or
      /// getViews, the prefetch margin in pixels, and grid limits, which are the descriptor's tile
      /// columns and rows plus two.
      /// </summary>
      public int mImageWidth = 0, mImageHeight = 0, mViewWidth, mViewHeight, mWidth, mHeight, mLastX = 0, mLastY = 0, mBuffer = 0, 
         mDelimiter1, mDelimiter2, mMaxColSize, mMaxRowSize;
      
      public System.String mMapPath, mPrefix;
      public MapDescriptor mDesc;
      public int mFileMode;
      public bool mNonBlocking;
      public Image mDefautImage, mDefautImage2;
      public bool loading = false;
      public bool mUseBuffer;
      public Cache mImageCache;
      public Loader mLoader;
      /// <summary>
      /// After initSize, mSize holds the square of the grid side: it is the TiledView array length
      /// and the Loader capacity. mSize is zero only until initSize first runs.
      /// </summary>
      public int mSize, mMapVersion = 0;
      /// <summary>
      /// Tile columns and rows covered by the view, filled by setViewMatrix. Unused entries hold
      /// -1, and both arrays get the same length in initSize.
      /// </summary>
      public int[] mColView, mRowView;
      public static TiledMap This;
      /// <summary>
      /// Ring of eight entries read by the static print method through counter modulo 8.
      /// </summary>
      public static System.String[] PRELOAD = new System.String[8];
      public static int counter;
      /// <summary>
      /// Two decrypt contexts: getImage and Loader.run use the first, the network runnable uses the
      /// second, so the two loading threads never share one.
      /// </summary>
      public pelvabex.io.SealDecryptStream.DecryptStreamContext mDecryptStreamContext = null;
      public pelvabex.io.SealDecryptStream.DecryptStreamContext mNetDecryptStreamContext = null;
      public int co = 0;
      /// <summary>
      /// Resets per-instance state and creates a fresh error info object. The internal constructor
      /// calls it, and the public constructor chains to that one.
      /// </summary>
      private void  initMembers()
      {
         mMapVersion = 0;
         mDecryptStreamContext = null;
         mNetDecryptStreamContext = null;
         co = 0;
         mErrorInfo = new IoErrorInfo();
      }
      
      internal TiledMap()
      {
         initMembers();
      }
      
      /// <summary>
      /// View size is stored before initMap because initMap passes mViewWidth and mViewHeight on to
      /// initSize.
      /// </summary>
      public TiledMap(int viewWidth, int viewHeight, bool useBuffer, bool nonBlocking, MapDescriptor desc)
         :this()
      {
         mViewWidth = viewWidth;
         mViewHeight = viewHeight;
         mUseBuffer = useBuffer;
         initMap(useBuffer, nonBlocking, desc);
      }
      
      /// <summary>
      /// Sizes the tile grid for the view. Example: view 240x320 with 256-pixel tiles gives 320/256
      /// rounded up = 2, plus one = 3. If rebuilt, the view arrays get length 4, the Cache 16 slots
      /// with borders 3, and mSize becomes 9.
      /// </summary>
      public virtual void  initSize(int viewWidth, int viewHeight, bool newMapLayout)
      {
         this.mViewWidth = viewWidth;
         this.mViewHeight = viewHeight;
         // The listener is taken from the old Cache so it survives when a new Cache replaces it
         // below.
         TileListener tl_Renamed = mImageCache != null?mImageCache.mTiledListener:null;
         // Only square tiles are accepted; any other tile shape throws.
         if (mImageHeight == mImageWidth)
         {
            int border = mViewHeight > mViewWidth?mViewHeight:mViewWidth;
            border = (border % mImageHeight != 0)?(border / mImageHeight + 1):(border / mImageHeight);
            border++;
            // mSize is already squared, so it is compared with border*border. The grid is rebuilt
            // only when it must grow or the tile size changed.
            if (mSize < border * border || newMapLayout)
            {
               mSize = border;
               mRowView = new int[mSize + 1];
               mColView = new int[mSize + 1];
               mImageCache = new Cache(((mSize + 1) * (mSize + 1)), mSize, mSize, this);
               mImageCache.mTiledListener = tl_Renamed;
               mSize *= mSize;
               // The Loader is kept when its capacity already equals the new tile count.
               if (mLoader == null || mLoader.size() != mSize)
               {
                  mLoader = new Loader(mSize, this);
               }
            }
         }
         else
         {
            throw new IllegalArgumentException(StringTable.mMapBadDisplaySize);
         }
         if (mLoader != null)
         {
            // Network loading is enabled whenever the descriptor is not in package mode. mDesc
            // must already be set, which initMap does before calling here.
            mLoader.setNetLoad(!mDesc.isPackageMode());
         }
         if (mUseBuffer)
         {
            // Prefetch margin. Example: 256-pixel tiles, view 240x320: r = (512-320)/2 = 96, c =
            // (256-240)/2 = 8, so (96+8)/3 = 34, then clamped to r and to c, which gives 8.
            int r = mImageHeight > mViewHeight?((mImageHeight - mViewHeight) / 2):((mImageHeight * 2 - mViewHeight) / 2);
            int c = mImageWidth > mViewWidth?((mImageWidth - mViewWidth) / 2):((mImageWidth * 2 - mViewWidth) / 2);
            mBuffer = (r + c) / 3;
            if (mBuffer > r)
            {
               mBuffer = r;
            }
            if (mBuffer > c)
            {
               mBuffer = c;
            }
         }
         // Map size in pixels plus one tile on each side, or the view size when the map is smaller
         // than the view.
         mWidth = (mDesc.mMapWidth < mViewWidth)?mViewWidth:(mDesc.mMapWidth + mImageWidth * 2);
         mHeight = (mDesc.mMapHeight < mViewHeight)?mViewHeight:(mDesc.mMapHeight + mImageHeight * 2);
         // The Cache keeps a list of waiting views only in non-blocking mode.
         mImageCache.setNotifyTileds(mNonBlocking);
      }
      
      /// <summary>
      /// Reads tile geometry and the path from the descriptor, picks a file mode from the path,
      /// empties the cache and queue, and then resizes through initSize.
      /// </summary>
      public virtual void  initMap(bool useBuffer, bool nonBlocking, MapDescriptor desc)
      {
         if (nonBlocking)
         {
            mDefautImage = null;
            mDefautImage2 = null;
         }
         mNonBlocking = nonBlocking;
         mUseBuffer = useBuffer;
         MapDescriptor.Details de = desc.getDetail();
         System.String mapPrefix = de.mMapPrefix;
         System.String path = desc.getMapPath(MapDescriptorBase.IncludePkFileInPath);
         int delimiter = de.mTiledDelimiter;
         int tileWidth = de.mTiledWidth;
         int tileheight = de.mTiledHeight;
         // The two extra columns and rows match the one-tile border added around the map.
         int columns = de.mTiledColumns + 2;
         int rows = de.mTiledRows + 2;
         // A change of tile size forces initSize to rebuild the cache even if the grid did not
         // grow.
         bool layOutChanged = (mImageHeight != tileheight || (mImageWidth != tileWidth));
         mImageHeight = tileheight;
         mImageWidth = tileWidth;
         clear();
         int a = 0;
         System.String bp;
         // Path selection, checked in order. A non-null result from the net content loader gives
         // mode 16 with the returned path. A ".bk" path gives mode 1, cut just before ".bk", so
         // "maps/a.bk/x" becomes "maps/a". A ".pk" path gives mode 2 with the full path. Anything
         // else gives mode 16.
         if ((bp = NetContentLoader.requestRemovePropertiesPkFileFromPath(path)) != null)
         {
             mFileMode = 16;
             mMapPath = bp;
         }
         else if ((a = System.StringEx.indexOf(path, ".bk")) != - 1)
         {
            mFileMode = 1;
            mMapPath = path.Substring(0, (a) - (0));
         }
         else if ((a = System.StringEx.indexOf(path, ".pk")) != - 1)
         {
            mFileMode = 2;
            mMapPath = path;
         }
         else
         {
            mFileMode = 16;
            mMapPath = path;
         }
         // Normalises the path to end in "/" and the prefix to end in "_".
         mMapPath = System.StringEx.endsWith(mMapPath, "/")?mMapPath:(mMapPath + "/");
         mPrefix = System.StringEx.endsWith(mapPrefix, "_")?mapPrefix:(mapPrefix + "_");
         mMapVersion = desc.getDetail().mMapVersion;
         mDefautImage = null;
         mDefautImage2 = null;
         mDelimiter1 = delimiter * 5;
         mDelimiter2 = delimiter;
         Application.gc();
         mMaxColSize = columns;
         mMaxRowSize = rows;
         // If the loader is mid-load, the break flags are raised so the network pass stops early.
         // The static HttpConnectionEx flag affects every connection that checks it. The network
         // runnable clears mBreakAll when it finishes.
         if (mLoader != null && mLoader.mLoading)
         {
            mBreakAll = true;
            HttpConnectionEx.mBreak = true;
         }
         else
         {
            mBreakAll = false;
            HttpConnectionEx.mBreak = false;
         }
         // Assigned before initSize, which reads mDesc.
         mDesc = desc;
         initSize(mViewWidth, mViewHeight, layOutChanged);
         // Decrypt contexts are created once and kept across later initMap calls.
         if (mDecryptStreamContext == null)
            mDecryptStreamContext = mDesc.newDecryptStreamContext();
         if (mNetDecryptStreamContext == null)
            mNetDecryptStreamContext = mDesc.newDecryptStreamContext();
      }
      
      public virtual void  clear()
      {
         if (mImageCache != null)
         {
            mImageCache.clear();
         }
         if (mLoader != null)
         {
            mLoader.clear();
         }
      }
      
      /// <summary>
      /// Removes one tile from the cache but empties the whole loader queue.
      /// </summary>
      public virtual void  clearTile(int col, int row)
      {
         if (mImageCache != null)
         {
            mImageCache.remove(col, row);
         }
         if (mLoader != null)
         {
            mLoader.clear();
         }
      }
      
      /// <summary>
      /// Besides emptying the cache and queue, raises the break flags so a running network pass
      /// stops, and resets the static This.
      /// </summary>
      public virtual void  finalizes()
      {
         if (mImageCache != null)
         {
            mImageCache.clear();
         }
         if (mLoader != null)
         {
            mLoader.clear();
            mBreakAll = true;
            HttpConnectionEx.mBreak = true;
         }
         TiledMap.This = null;
      }
      
       public override void  finalize()
       {
          base.finalize();
          finalizes();
      }
      
      /// <summary>
      /// True while the loader is marked running or while loadImage is inside its second locked
      /// section. Needs mLoader to be non-null.
      /// </summary>
      public virtual System.Boolean isLoading()
      {
         return !mLoader.isEmpty() || loading == true;
      }
      
      /// <summary>
      /// True only when both grid limits are zero.
      /// </summary>
      public virtual bool isSingle()
      {
          return mMaxColSize == 0 && mMaxRowSize == 0;
      }
      
      /// <summary>
      /// Returns the previous non-blocking flag, not the previous blocking flag. Recreating the
      /// notify array drops any views waiting for tiles.
      /// </summary>
      public virtual bool setBlockingMode(bool blocking)
      {
         bool nb = mNonBlocking;
         mNonBlocking = !blocking;
         if (blocking == true)
         {
            mDefautImage = null;
         }
         mImageCache.setNotifyTileds(mNonBlocking);
         return nb;
      }
      
      /// <summary>
      /// With mSize zero, scans the matrix from setViewMatrix for an uncached tile. Otherwise it
      /// repeats hasToload at the last origin recorded by hasToload or getViews.
      /// </summary>
      public virtual bool hasToLoad()
      {
         if (mSize == 0)
         {
            for (int i = 0; i < mColView.Length; i++)
            {
               int col = mColView[i];
               if (col != - 1)
               {
                  for (int j = 0; j < mRowView.Length; j++)
                  {
                     int row = mRowView[j];
                     if (row != - 1)
                     {
                        if (mImageCache.contains(col, row) == false)
                        {
                           return true;
                        }
                     }
                  }
               }
            }
            return false;
         }
         else
         {
            return hasToload(mLastX, mLastY);
         }
      }
      
      /// <summary>
      /// In non-blocking mode this always returns false, because tiles arrive asynchronously.
      /// </summary>
      public virtual bool hasToLoad(int x, int y, bool disp)
      {
         if (mNonBlocking == true)
         {
            return false;
         }
         if (mSize == 0)
         {
             // Shifts into bordered coordinates. With disp set, the full view matrix is built from
             // the shifted point and checked.
             x += mImageWidth; 
             y += mImageHeight;
             if (disp == true)
             {
                setViewMatrix(x, y, 0);
                return hasToLoad();
             }
            int col = x / mImageWidth;
            int row = y / mImageHeight;
            if (x >= 0 && y >= 0 && x < mWidth && y < mHeight)
            {
                // yy holds the horizontal extent and xx the vertical one. Example: 256-pixel
                // tiles, view 240, shifted x 300: col 1, 300%256 + 240 = 284 > 256, so column 2 is
                // also checked if col is under mMaxColSize.
                int yy = x % mImageWidth + mViewWidth;
                int xx = y % mImageHeight + mViewHeight;
                bool colDiff = yy > mImageWidth && col < mMaxColSize;
                bool rowDiff = xx > mImageHeight && row < mMaxRowSize;
                if (mImageCache.contains(col, row) == false)
                {
                    return true;
                }
                if (colDiff && mImageCache.contains(col + 1, row) == false)
                {
                    return true;
                }
                if (rowDiff && mImageCache.contains(col, row + 1) == false)
                {
                    return true;
                }
                if (colDiff && rowDiff)
                {
                   return mImageCache.contains(col + 1, row + 1) == false;
                }
            }
            return false;
         }
         else
         {
            return hasToload(x, y);
         }
      }
      
      /// <summary>
      /// Fills mColView and mRowView with the distinct tile indices covering [x-buffer,
      /// x+view+buffer] and the matching vertical range. Coordinates are used as given, so callers
      /// shift them first when needed.
      /// </summary>
      public virtual void  setViewMatrix(int x, int y, int buffer)
      {
         int xlim = x, ylim = y, x1 = x + mViewWidth, y1 = y + mViewHeight, xOffset = mImageWidth / 4;
         int yOffset = mImageHeight / 4;
         int i, col, row;
         // On a square view, compass orientations 4 and 5 combined with the adapter's aspect
         // decide whether the horizontal or the vertical range is inset by mOffset on both ends.
         if (mViewWidth == mViewHeight)
         {
            int o = Compass.getOrientation();
            bool compassInvert = o == 4 || o == 5;
            bool isWidthMin = MapComponentAdapter.mWidth < MapComponentAdapter.mHeight;
            if ((isWidthMin && compassInvert) || (!isWidthMin && !compassInvert))
            {
               xlim += MapComponentAdapter.mOffset;
               x1 -= MapComponentAdapter.mOffset;
            }
            else
            {
               ylim += MapComponentAdapter.mOffset;
               y1 -= MapComponentAdapter.mOffset;
            }
         }
         xlim -= buffer;
         x1 += buffer;
         ylim -= buffer;
         y1 += buffer;
         // The reset loop also clears mRowView using mColView's length, which holds because
         // initSize gives both arrays the same length.
         for (i = 0; i < mColView.Length; i++)
         {
            mColView[i] = - 1;
            mRowView[i] = - 1;
         }
         i = 0;
         col = 0;
         int old = - 1;
         // Samples every quarter tile so that no tile is skipped, recording a column only when it
         // changes. Example: x=100, view 240, tile 256: samples 100, 164, 228, 292 give columns 0
         // and 1. The end point 340 is column 1 again, so it is not added.
         for (int x2 = xlim; x2 < x1; x2 += xOffset)
         {
            col = x2 / mImageWidth;
            if (col != old)
            {
               mColView[i++] = col;
            }
            old = col;
         }
         // The right edge is added separately because the loop stops before reaching x1.
         col = x1 / mImageWidth;
         if (col != old)
         {
            mColView[i] = col;
         }
         i = 0;
         old = - 1;
         row = 0;
         for (int y2 = ylim; y2 < y1; y2 += yOffset)
         {
            row = y2 / mImageHeight;
            if (row != old)
            {
               mRowView[i++] = row;
            }
            old = row;
         }
         row = y1 / mImageHeight;
         if (row != old)
         {
            mRowView[i] = row;
         }
      }
      
      /// <summary>
      /// With a positive margin, queues every uncached tile in the widened view, replacing the
      /// previous queue. Loader.add returns 1 only for a tile not yet queued. The loader starts if
      /// anything was added; otherwise not() wakes any waiters.
      /// </summary>
      public virtual void  prepareImages(int x, int y)
      {
         int count = 0;
         if (mLoader != null)
         {
            if (mBuffer > 0)
            {
               setViewMatrix(x, y, mBuffer);
               mLoader.clear();
               for (int i = 0; i < mColView.Length; i++)
               {
                  int col = mColView[i];
                  if (col != - 1)
                  {
                     for (int j = 0; j < mRowView.Length; j++)
                     {
                        int row = mRowView[j];
                        if (row != - 1)
                        {
                           if (mImageCache.contains(col, row) == false)
                           {
                              count += mLoader.add(col, row);
                           }
                        }
                     }
                  }
               }
               if (count != 0)
               {
                  mLoader.start();
               }
               else
               {
                  mLoader.not();
               }
            }
            else
            {
               mLoader.not();
            }
         }
      }
      
      /// <summary>
      /// Records the origin, shifts it by one tile, and walks tile-aligned positions from the floor
      /// of the origin up to origin + view, returning true on the first uncached tile. Example:
      /// x=100, tile 256, view 240: shifted 356, positions 256 and 512, so columns 1 and 2 are
      /// checked.
      /// </summary>
      public virtual System.Boolean hasToload(int x, int y)
      {
         mLastX = x;
         mLastY = y;
         x += mImageWidth;
         y += mImageHeight;
         int xImage = (x / mImageWidth) * mImageWidth, yImage = (y / mImageHeight) * mImageHeight, x1 = x + mViewWidth, y1 = y + mViewHeight, a = 0;
         
         int xd = xImage - x, yd = yImage - y, xv = xImage, xvd = xd, xCol = 0, i = 0, xRow = 0, yy, yvd, j = 0;
         while (xv < x1)
         {
            yy = yImage;
            yvd = yd;
            xCol = xv / mImageWidth;
            while (yy < y1)
            {
               xRow = yy / mImageHeight;
               if (mImageCache.contains(xCol, xRow) == false)
               {
                  return true;
               }
               yvd += mImageHeight;
               yy += mImageHeight;
               i++;
            }
            xvd += mImageWidth;
            xv += mImageWidth;
            j++;
         }
         return false;
      }
      
      /// <summary>
      /// Fills tv with one TiledView per visible tile, giving its column, row and on-screen offset,
      /// and queues tiles still missing. tv is reused when its length equals mSize; otherwise a new
      /// array is made.
      /// </summary>
      public virtual TiledView[] getViews(int x, int y, TiledView[] tv, bool clip)
      {
         mLastX = x;
         mLastY = y;
         int xlim = 0, ylim = 0;
         // mOffset is subtracted from positions along the shorter axis of the adapter.
         if (MapComponentAdapter.mWidth < MapComponentAdapter.mHeight)
         {
            xlim = MapComponentAdapter.mOffset;
         }
         else
         {
            ylim = MapComponentAdapter.mOffset;
         }
         x += mImageWidth;
         y += mImageHeight;
         int xImage = (x / mImageWidth) * mImageWidth, yImage = (y / mImageHeight) * mImageHeight, x1 = x + mViewWidth, y1 = y + mViewHeight, a = 0;
         
         // xvd starts at xImage - x, which is zero or negative. Example: shifted x 356, xImage 256
         // gives a first tile at -100.
         int xd = xImage - x, yd = yImage - y, xv = xImage, xvd = xd, xCol = 0, i = 0, xRow = 0, yy, yvd;
         int n = 0;
         if ((tv == null) || (tv.Length != mSize))
         {
            tv = new TiledView[mSize];
         }
         // The queue is rebuilt from scratch for this view.
         mLoader.clear();
         while (xv < x1)
         {
            yy = yImage;
            yvd = yd;
            xCol = xv / mImageWidth;
            while (yy < y1 && i < mSize)
            {
               xRow = yy / mImageHeight;
               TiledView t = tv[i];
               if (t == null)
               {
                  t = new TiledView();
                  tv[i] = t;
               }
               t.mCol = xCol;
               t.mRow = xRow;
               t.mXPosition = xvd - xlim;
               t.mYPosition = yvd - ylim;
               t.mWidth = mImageWidth;
               t.mHeight = mImageHeight;
               // In blocking mode getImage may load the tile inline. In non-blocking mode it
               // returns only a cached image or null.
               t.mImage = getImage(xCol, xRow);
               // A missing or mutable image puts the view on the Cache's waiting list, so it gets
               // the image when the tile is added, and queues the tile.
               if ((t.mImage == null) || (t.mImage.isMutable() == true))
               {
                  mImageCache.add(t);
                  n += mLoader.add(t.mCol, t.mRow);
               }
               i++;
               yvd += mImageHeight;
               yy += mImageHeight;
            }
            xvd += mImageWidth;
            xv += mImageWidth;
         }
         // At most mSize tiles are filled; slots after the last one filled are set to null.
         for (int k = 0; k < mSize; k++)
         {
            if (k >= i)
            {
               tv[k] = null;
            }
         }
         if (n != 0)
         {
            mLoader.start();
         }
         else
         {
            mLoader.not();
         }
         return tv;
      }
      
      /// <summary>
      /// The listener lives on the current Cache; initSize carries it over when the Cache is
      /// replaced.
      /// </summary>
      public virtual void  setTiledListener(TileListener l)
      {
         mImageCache.mTiledListener = l;
      }
      
      /// <summary>
      /// Decrements counter and prints the eight ring slots before it. Negative indices, which C# %
      /// yields for negative counters, are skipped.
      /// </summary>
      public static void  print()
      {
         counter--;
         for (int i = counter; i > counter - 8; i--)
         {
            int index = i % 8;
            if (index >= 0)
            {
               Log.println("- " + index);
               Log.println("r " + PRELOAD[index]);
            }
         }
      }
      
      /// <summary>
      /// Loads one tile into the cache and returns its image. With noDownload set, it returns null
      /// when the tile is not available without downloading, so the loader keeps it for the network
      /// pass.
      /// </summary>
      public virtual Image loadImage(int col, int row, bool noDownload, pelvabex.io.SealDecryptStream.DecryptStreamContext context)
      {
         Image image = null;
         TileImageMaker maker = null;
         lock (this)
         {
            // The decoder is created only for uncached tiles with col and row above zero. The
            // border column 0 and row 0 are never loaded and return whatever the cache holds.
            if (mImageCache.contains(col, row) == false && col > 0 && row > 0)
            {
               maker = TileImageMaker.create(mDesc, col, row);
            }
         }
         if (maker == null)
         {
            return mImageCache.get(col, row);
         }
         try
         {
            // Loading runs outside the map lock, so other threads can read the cache meanwhile.
            maker.loadTile(context, noDownload);
            if (noDownload && !maker.hasTileImage())
            {
               return null;
            }
            lock (this)
            {
               // Rechecked because another thread may have stored the tile while this one was
               // loading.
               if (mImageCache.contains(col, row))
               {
                  return mImageCache.get(col, row);
               }
               loading = true;
               // Evicts far-away tiles before adding, so the cache holds the neighbourhood of the
               // tile being added.
               mImageCache.removeNeighbour(col, row);
               if (maker.hasTileImage())
               {
                  try
                  {
                     image = maker.makeTile();
                  }
                  catch (System.Exception)
                  {
                     if (mDefautImage2 == null)
                     {
                        mDefautImage2 = ImageUtil.defaultImage(mImageWidth, mImageHeight);
                     }
                     image = mDefautImage2;
                  }
               }
               else if (maker.getErrorCode() == 404)
               {
                  image = ImageUtil.whiteImage(mImageWidth, mImageHeight);
               }
               else if (mMaxColSize > 2 && mMaxRowSize > 2)
               {
                  if (mDefautImage2 == null)
                  {
                     mDefautImage2 = ImageUtil.defaultImage(mImageWidth, mImageHeight);
                  }
                  image = mDefautImage2;
               }
               // Stored even when image is null; contains then reports the tile as present.
               mImageCache.add(col, row, image);
            }
         }
         catch (InvalidFileVersionException)
         {
            // A file version mismatch asks the application to reload network maps, and the method
            // returns null.
            Application.getInstance().reloadNetMapsGui(new ReloadMapsParams().setAskUser(true));
         }
         catch (InterruptedException)
         {
            // Interruption is rethrown so the network runnable can stop its loop.
            throw;
         }
         catch (System.Exception e)
         {
            Log.logErrorNoUi("load Image Err", e);
            throw;
         }
         finally
         {
            // maker is non-null here because the null case returned before the try.
            maker.release();
            loading = false;
         }
         return image;
      }
      
      /// <summary>
      /// Suppresses repaint notifications while waiting up to two seconds for the loader to signal.
      /// </summary>
      public virtual void  waitForAll()
      {
         mImageCache.mNoRepaint = true;
         mLoader.waitForAll();
         mImageCache.mNoRepaint = false;
      }
      
      /// <summary>
      /// Non-blocking mode reads only the cache. Blocking mode waits up to ten seconds if the
      /// running loader has this tile queued, then returns the cached image or loads it inline,
      /// downloading if needed.
      /// </summary>
      public virtual Image getImage(int col, int row)
      {
         if (mNonBlocking == true)
         {
            if (mImageCache.contains(col, row))
            {
               return mImageCache.get(col, row);
            }
            return null;
         }
         if (!mLoader.isEmpty() && mLoader.contains(col, row))
         {
            mLoader.waitFor();
         }
         if (mImageCache.contains(col, row))
         {
            return mImageCache.get(col, row);
         }
         return loadImage(col, row, false, mDecryptStreamContext);
      }
      
      /// <summary>
      /// Fixed-size tile cache. Each slot holds col, row and an insertion counter, with -1 meaning
      /// empty. All public operations lock the Cache instance.
      /// </summary>
      public class Cache:ObjectJava
      {
         private void  InitBlock(TiledMap enclosingInstance)
         {
            this.enclosingInstance = enclosingInstance;
         }
         private TiledMap enclosingInstance;
         public TiledMap Enclosing_Instance
         {
            get
            {
               return enclosingInstance;
            }
            
         }
         public int[][] mCachePosition;
         public Image[] mCacheImages;
         /// <summary>
         /// Ring of views waiting for tiles; it exists only in non-blocking mode.
         /// </summary>
         public TiledView[] mNotifyTileds;
         public int mTiledCount, mCacheCounter, mRemoveSize;
         public TileListener mTiledListener;
         public int mColBorder, mRowBorder;
         public bool mNoRepaint;
         public Cache(int size, int colBorder, int rowBorder, TiledMap enclosingInstance)
         {
            InitBlock(enclosingInstance);
            mCachePosition = SystemJava.ArrayInit<int>(size, 3);
            mCacheImages = new Image[size];
            mColBorder = colBorder;
            mRowBorder = rowBorder;
            for (int i = 0; i < mCachePosition.Length; i++)
            {
               mCachePosition[i][0] = - 1;
               mCachePosition[i][1] = - 1;
               mCachePosition[i][2] = - 1;
            }
         }
         
         public virtual void  setNotifyTileds(bool notify)
         {
            lock (this)
            {
               mNotifyTileds = (notify == true)?new TiledView[mCacheImages.Length]:null;
            }
         }
         
         /// <summary>
         /// Records a waiting view. When the ring is full the oldest entry is overwritten through
         /// the modulo.
         /// </summary>
         public virtual void  add(TiledView t)
         {
            lock (this)
            {
               if (mNotifyTileds != null)
               {
                                 
                  mNotifyTileds[mTiledCount % mNotifyTileds.Length] = t;
                  mTiledCount++;
               }
            }
         }
         
         /// <summary>
         /// A tile already present is ignored and keeps its first image. j ends as the last empty
         /// slot found.
         /// </summary>
         public virtual void  add(int col, int row, Image image)
         {
            lock (this)
            {
               int j = - 1;
               int i = 0;
               for (i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] == col && mCachePosition[i][1] == row)
                  {
                     return ;
                  }
                  if (mCachePosition[i][0] == - 1)
                  {
                     j = i;
                  }
               }
               
               if (j != - 1)
               {
                  mCachePosition[j][0] = col;
                  mCachePosition[j][1] = row;
                  mCachePosition[j][2] = mCacheCounter++;
                  mCacheImages[j] = image;
                  // Every waiting view for this tile receives the image and is removed. The
                  // listener is called at most once per call, and mNoRepaint is set false after
                  // the scan.
                  if (mNotifyTileds != null)
                  {
                     for (int k = 0; k < mNotifyTileds.Length; k++)
                     {
                         if (mNotifyTileds[k] != null && mNotifyTileds[k].mCol == col && this.mNotifyTileds[k].mRow == row)
                         {
                               mNotifyTileds[k].mImage = image;
                            mNotifyTileds[k] = null;
                            if (mNoRepaint == false)
                            {
                               if (mTiledListener != null)
                               {
                                  mTiledListener.notifyTiled();
                               }
                               mNoRepaint = true;
                            }
                         }
                     }
                     mNoRepaint = false;
                  }
               }
               else
               {
                  // When every slot is taken, the whole cache is emptied and the tile is added
                  // again. Example: the 17th tile in a 16-slot cache is stored alone. The shared
                  // default image is never recycled here.
                  for (int k = 0; k < this.mCachePosition.Length; k++)
                  {
                     mCachePosition[k][0] = - 1;
                     mCachePosition[k][1] = - 1;
                     mCachePosition[k][2] = - 1;
                     if (mCacheImages[k] != null && mCacheImages[k] != Enclosing_Instance.mDefautImage2)
                     {
                        mCacheImages[k].recycle();
                     }
                     mCacheImages[k] = null;
                  }
                  add(col, row, image);
               }
            }
         }
         
         /// <summary>
         /// Returns null both when the tile is absent and when it was cached as null.
         /// </summary>
         public virtual Image get(int col, int row)
         {
            lock (this)
            {
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] == col && mCachePosition[i][1] == row)
                  {
                     return mCacheImages[i];
                  }
               }
               
               return null;
            }
         }
         
         /// <summary>
         /// Evicts tiles whose column or row is at least the border away. Example: border 3 around
         /// column 5 keeps columns 3 to 7. Returns whether anything was evicted.
         /// </summary>
         public virtual System.Boolean removeNeighbour(int col, int row)
         {
            lock (this)
            {
               bool removed = false;
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] != - 1)
                  {
                     if (mCachePosition[i][0] >= col + mColBorder || mCachePosition[i][0] <= col - mColBorder || mCachePosition[i][1] >= row + mRowBorder || mCachePosition[i][1] <= row - mRowBorder)
                     {
                        removed = true;
                        mCachePosition[i][0] = - 1;
                        mCachePosition[i][1] = - 1;
                        if (mCacheImages[i] != null && mCacheImages[i] != Enclosing_Instance.mDefautImage2)
                        {
                           mCacheImages[i].recycle();
                        }
                        mCacheImages[i] = null;
                     }
                  }
               }
               
               return removed;
            }
         }
         
         public virtual void  print()
         {
            lock (this)
            {
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] != - 1)
                  {
                     SystemJava.out2.println("CacheItem col: " + mCachePosition[i][0] + " row " + mCachePosition[i][1] + "  buf " + Enclosing_Instance.mBuffer);
                  }
               }
               SystemJava.out2.println();
            }
         }
         
         /// <summary>
         /// Removes only the first matching slot.
         /// </summary>
         public virtual void  remove(int col, int row)
         {
            lock (this)
            {
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] == col && mCachePosition[i][1] == row)
                  {
                     mCachePosition[i][0] = - 1;
                     mCachePosition[i][1] = - 1;
                     mCachePosition[i][2] = - 1;
                     if (mCacheImages[i] != null && mCacheImages[i] != Enclosing_Instance.mDefautImage2)
                     {
                        mCacheImages[i].recycle();
                     }
                     mCacheImages[i] = null;
                     break;
                  }
               }
            }
         }
         
         /// <summary>
         /// Recycles every cached image and the shared default image, then clears the map's
         /// reference to that default.
         /// </summary>
         public virtual void  clear()
         {
            lock (this)
            {
               mNoRepaint = false;
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  mCachePosition[i][0] = - 1;
                  mCachePosition[i][1] = - 1;
                  mCachePosition[i][2] = - 1;
                  if (mCacheImages[i] != null)
                  {
                     mCacheImages[i].recycle();
                  }
                  if (Enclosing_Instance.mDefautImage2 != null)
                  {
                     Enclosing_Instance.mDefautImage2.recycle();
                  }
                  Enclosing_Instance.mDefautImage2 = null;
                  mCacheImages[i] = null;
               }
            }
         }
         
         /// <summary>
         /// Matches on position only, so a tile cached as null counts as present.
         /// </summary>
         public virtual System.Boolean contains(int col, int row)
         {
            lock (this)
            {
               for (int i = 0; i < mCachePosition.Length; i++)
               {
                  if (mCachePosition[i][0] == col && mCachePosition[i][1] == row)
                  {
                     return true;
                  }
               }
               return false;
            }
         }
         
         /// <summary>
         /// Counts non-null images, not occupied slots.
         /// </summary>
         public virtual int size()
         {
            lock (this)
            {
               int count = 0;
               for (int i = 0; i < mCacheImages.Length; i++)
               {
                  if (mCacheImages[i] != null)
                  {
                     count++;
                  }
               }
               return count;
            }
         }
      }
      
      /// <summary>
      /// Queue of tiles to load, with capacity mSize. Queued tiles are copied out before loading so
      /// the queue can change while loading runs. Calls to add, clear and the wait methods lock the
      /// Loader.
      /// </summary>
      public class Loader:ObjectJava, Runnable
      {
         private void  InitBlock(TiledMap enclosingInstance)
         {
            this.enclosingInstance = enclosingInstance;
         }
         private TiledMap enclosingInstance;
         public TiledMap Enclosing_Instance
         {
            get
            {
               return enclosingInstance;
            }
            
         }
         public bool mRunning = false;
         public int[][] mLoad, mCloneLoad, mCloneLoadNet;
         public int mCurCol, mCurRow, mWaitingForAll, mCounter, mTryCounter = 0;
         public java.lang.Runnable mNetRun;
         public bool mUseNetLoading;
         public bool mLoading = false;
         /// <summary>
         /// Resets the map's break flag and marks every queue entry empty.
         /// </summary>
         public Loader(int size, TiledMap enclosingInstance)
         {
            InitBlock(enclosingInstance);
            Enclosing_Instance.mBreakAll = false;
            mLoad = SystemJava.ArrayInit<int>(size, 2);
            mCloneLoad = SystemJava.ArrayInit<int>(mLoad.Length, 2);
            mCloneLoadNet = SystemJava.ArrayInit<int>(mLoad.Length, 2);
            clear();
         }
         
         public virtual int size()
         {
            return mLoad.Length;
         }
         
         public virtual void  setNetLoad(bool useNetLoading)
         {
            mUseNetLoading = useNetLoading;
         }
         
         /// <summary>
         /// Returns 0 when the tile is already queued and 1 otherwise. With the queue full, it
         /// waits up to one second, then retries recursively while mCounter is under 10. Each retry
         /// raises mTryCounter, and once that passes 60 the call throws. When mCounter is 10 or
         /// more, the tile is not queued but 1 is still returned.
         /// </summary>
         public virtual int add(int col, int row)
         {
            lock (this)
            {
               int j = - 1;
               if (mTryCounter > 60)
               {
                  throw new IllegalArgumentException("load timeout");
               }
               for (int i = 0; i < mLoad.Length; i++)
               {
                  if (mLoad[i][0] == col && mLoad[i][1] == row)
                  {
                     mTryCounter = 0;
                     return 0;
                  }
                  if (mLoad[i][0] == - 1)
                  {
                     j = i;
                  }
               }
               
               if (j != - 1)
               {
                  mLoad[j][0] = col;
                  mLoad[j][1] = row;
               }
               else
               {
                  try
                  {
                     this.wait(1000);
                  }
                  catch (System.Exception e)
                  {
                  }
                  if (mCounter < 10)
                  {
                     mTryCounter++;
                     add(col, row);
                  }
                  else
                  {
                     mCounter++;
                  }
               }
               
               mTryCounter = 0;
               return 1;
            }
         }
         
         /// <summary>
         /// Reads the queue without taking the lock.
         /// </summary>
         public virtual System.Boolean contains(int col, int row)
         {
            for (int i = 0, length = mLoad.Length; i < length; i++)
            {
               if (mLoad[i][0] == col && mLoad[i][1] == row)
               {
                  return true;
               }
            }
            return false;
         }
         
         public virtual void  print()
         {
            lock (this)
            {
               for (int i = 0; i < mLoad.Length; i++)
               {
                  if (mLoad[i][0] != - 1)
                  {
                     Log.println("LoadItem col: " + mLoad[i][0] + " row " + mLoad[i][1]);
                  }
               }
               SystemJava.out2.println();
            }
         }
         
         /// <summary>
         /// Empties the queue and resets the retry counters; a pass already running keeps its own
         /// copy.
         /// </summary>
         public virtual void  clear()
         {
            lock (this)
            {
               for (int i = 0; i < mLoad.Length; i++)
               {
                  mLoad[i][0] = - 1;
                  mLoad[i][1] = - 1;
               }
               mCounter = 0;
               mTryCounter = 0;
            }
         }
         
         /// <summary>
         /// mWaitingForAll tells not() that someone needs waking. After waking or timing out, the
         /// waiter marks the loader as not running.
         /// </summary>
         public virtual void  waitForAll()
         {
            lock (this)
            {
               try
               {
                  mWaitingForAll++;
                  this.wait(2000);
                  mRunning = false;
               }
               catch (InterruptedException e)
               {
               }
               finally
               {
                  mWaitingForAll--;
               }
            }
         }
         
         /// <summary>
         /// Wakes waiters if there are any. mRunning is cleared here only when nobody is waiting;
         /// otherwise the waiters clear it.
         /// </summary>
         public virtual void  not()
         {
            lock (this)
            {
               if (mWaitingForAll > 0)
               {
                  notifyAll();
               }
               if (mWaitingForAll == 0)
               {
                  mRunning = false;
               }
            }
         }
         
         /// <summary>
         /// Waits up to ten seconds, and only when the loader is marked running.
         /// </summary>
         public virtual void  waitFor()
         {
            lock (this)
            {
               if (mRunning == true)
               {
                  long ct = SystemJava.currentTimeMillis();
                  try
                  {
                     mWaitingForAll++;
                     this.wait(10000);
                     mRunning = false;
                  }
                  catch (InterruptedException e)
                  {
                  }
                  finally
                  {
                     mWaitingForAll--;
                  }
               }
            }
         }
         
         /// <summary>
         /// Reports only whether the loader is running, not whether the queue holds entries.
         /// </summary>
         public virtual System.Boolean isEmpty()
         {
            lock (this)
            {
               return mRunning == false;
            }
         }
         
         public virtual void  start()
         {
            lock (this)
            {
               Animation.time();
               // If the tile currently being loaded is no longer queued, the static HTTP break
               // flag is raised to abort its download.
               if (contains(mCurCol, mCurRow) == false)
               {
                   HttpConnectionEx.mBreak = true;
               }
               mRunning = true;
               mCounter = 0;
               mTryCounter = 0;
               // Schedules run on the texture-map executor after marking the loader running.
               Executor.exec(this, ExecutorId.TEXTURE_MAP, 0, false, 2);
            }
         }
         
         /// <summary>
         /// Copies the queue under the lock, then loads each tile without downloading. Tiles that
         /// succeed are marked -1 in the copy so the network pass skips them. A failing tile is
         /// logged and the loop moves on.
         /// </summary>
         public virtual void  run()
         {
            mLoading = true;
            lock (this)
            {
               for (int i = 0; i < mCloneLoad.Length; i++)
               {
                  SystemJava.arraycopy(mLoad[i], 0, mCloneLoad[i], 0, mCloneLoad[i].Length);
               }
            }
            for (int i = 0; i < mCloneLoad.Length; i++)
            {
               try
               {
                  if (mCloneLoad[i][0] != - 1)
                  {
                     mCurCol = mCloneLoad[i][0];
                     mCurRow = mCloneLoad[i][1];
                     if (Enclosing_Instance.loadImage(mCurCol, mCurRow, true, Enclosing_Instance.mDecryptStreamContext) != null)
                     {
                        mCurCol = mCloneLoad[i][0] = - 1;
                     }
                  }
               }
               catch (System.Exception e)
               {
                  Log.logErrorNoUi(StringTable.mError_0071, e);
               }
            }
            // With net loading on, the network runnable is created once and reused, and mLoading
            // stays true until it finishes. not() below runs without waiting for it.
            if (mUseNetLoading == true)
            {
               if (mNetRun == null)
               {
                  mNetRun = new AnonymousClassRunnable(Enclosing_Instance, this);
               }
               Executor.exec(mNetRun, ExecutorId.TASK_ID_NET, 0, false, 2);
            }
            else
            {
               Enclosing_Instance.mBreakAll = false;
               mLoading = false;
            }
            not();
         }
         
         /// <summary>
         /// Network pass over the tiles the local pass left unresolved, with downloads allowed.
         /// </summary>
         public class AnonymousClassRunnable : java.lang.Runnable
         {
            public AnonymousClassRunnable(TiledMap tm, Loader l)
            {
               InitBlock(tm, l);
            }
            private void InitBlock(TiledMap tm, Loader l)
            {
               this.tm = tm;
               this.l = l;
            }

            private TiledMap tm;
            private Loader l;
            
            public virtual void  run()
            {
               lock (this)
               {
                  // Takes its own copy of the coordinates, under the runnable's own monitor, so a
                  // later run can refill mCloneLoad.
                  for (int i = 0; i < l.mCloneLoad.Length; i++)
                  {
                     SystemJava.arraycopy(l.mCloneLoad[i], 0, l.mCloneLoadNet[i], 0, l.mCloneLoadNet[i].Length);
                  }
               }
               for (int i = 0; i < l.mCloneLoad.Length; i++)
               {
                  try
                  {
                     if (l.mCloneLoad[i][0] != - 1)
                     {
                        l.mCurCol = l.mCloneLoadNet[i][0];
                        l.mCurRow = l.mCloneLoadNet[i][1];
                        // A raised mBreakAll, or an interruption below, ends the pass and skips
                        // the remaining tiles.
                        if (tm.mBreakAll == true)
                        {
                           break;
                        }
                        try
                        {
                             tm.loadImage(l.mCurCol, l.mCurRow, false, tm.mNetDecryptStreamContext);
                        }
                        catch (InterruptedException e)
                        {
                           break;
                        }
                     }
                  }
                  catch (System.Exception e)
                  {
                     Log.logErrorNoUi(StringTable.mError_0071, e);
                  }
               }
               // Clears the break flag and the loading mark, then wakes any waiters.
               tm.mBreakAll = false;
               l.mLoading = false;
               l.not();
            }
         }
      }

      public shared.valderen.io.IoErrorInfo mErrorInfo;

      /// <summary>
      /// Raised when initMap finds the loader mid-load and by finalizes. Checked by the network
      /// pass before each tile and cleared when that pass ends.
      /// </summary>
      public bool mBreakAll = false;
   }
}
