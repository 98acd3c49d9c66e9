namespace pelvabex.map
{
	using Image = javax.microedition.lcdui.Image;
	using ObjectJava = java.lang.ObjectJava;
	using Runnable = java.lang.Runnable;
	using Executor = pelvabex.util.Executor;
	using ExecutorId = pelvabex.util.ExecutorId;
	using HttpConnectionEx = pelvabex.io.HttpConnectionEx;
	using InvalidFileVersionException = shared.valderen.io.InvalidFileVersionException;
	using Log = shared.valderen.util.Log;
	using VectorNS = pelvabex.util.VectorNS;
	using Coordinate = shared.valderen.location.Coordinate;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using MapAtlas = pelvabex.map.descriptor.MapAtlas;
	using MapDescriptor = pelvabex.map.descriptor.MapDescriptor;
	using Details = pelvabex.map.descriptor.MapDescriptor.Details;
	using Application = pelvabex.apps.common.Application;
	using ReloadMapsParams = pelvabex.apps.common.ReloadMapsParams;

	using System;

	/// <summary>
	/// Class TextureMap holds all MapTiles that should be load.<br>
	/// Implements Runnable
	/// </summary>

	public class TextureMap : ObjectJava, Runnable
	{
		public VectorNS mQueue;
		public bool bPrioElement;

		public bool mBreak;

		public int mFileMode;
		public int mTextureSamples;

		public int[] xy;

		public MapDescriptor[] mMaps;

		/// <summary>
		/// maximal 4 Tiles at time.
		/// </summary>
		public const int MAX_TILES = 4;

		private void initMembers()
		{
			mQueue = new VectorNS();
			bPrioElement = false;

			xy = new int[2];
		}

		/// <summary>
		/// Creates a new instance of TextureMap.<br>
		/// TextureMap holds all Tiles that should be load.<br>
		/// When a tile is requested it puts the tile into the queue.
		/// </summary>
		/// <param name="atlas"> The atlas holding the maps of all zoom levels </param>

		public TextureMap(MapAtlas atlas)
		{
			initMembers();
			init(atlas);
		}

		public virtual void init(MapAtlas atlas)
		{
			mMaps = new MapDescriptor[atlas.size()];
			if (mMaps.Length != 0)
			{
				for (int i = 0; i < mMaps.Length; i++)
				{
					mMaps[i] = atlas.getMapDescriptor(i);
				}
				// Only index 0 is used; an empty atlas leaves mFileMode and the maps unset.
				mMaps[0].getMapPath(MapDescriptor.IncludePkFileInPath);
				mFileMode = mMaps[0].isPackageMode() ? 2 : shared.valderen.io.FileDB.MODE_NETWORK;
			}

			valderen.platform.Platform platform = valderen.platform.Platform.Instance;
			int mem = platform.getMemTotal();

			float mhz = platform.getFrequMax() / 1000f;
			if (mhz == 0f)
			{
				mhz = platform.getCpuBogoMips();
			}
			int h = GuiMaster.This.getHeight();
			int w = GuiMaster.This.getWidth();
			int wh = (h > w) ? h : w;
			// Less memory means more samples; the cutoffs are for memory below 240000, and 799 or
			// 299 MHz with a long screen side above 512 or 256.
			if (mem < 240000)
			{
				mTextureSamples = 4;
			}
			else if (mhz >= 799 && wh > 512)
			{
				mTextureSamples = 1;
			}
			else if (mhz >= 299 && wh > 256)
			{
				mTextureSamples = 2;
			}
			else
			{
				mTextureSamples = 4;
			}
			if (mMaps.Length != 0 && atlas.getMapDescriptor(0).getDetail().mTiledWidth <= 256 && mTextureSamples > 1)
			{
				mTextureSamples = mTextureSamples >> 1;
			}
		}

		public virtual void notifyTile(string[] fn)
		{
			for (int i = 0; i < fn.Length; i++)
			{
				SystemJava.out2.println("notifyTile" + fn[i]);
			}
		}

		/// <summary>
		/// Counts queued tiles that already hold an image; callers hold the lock on this instance.
		/// </summary>
		public virtual int countText()
		{
			object[] elements = mQueue.getAllElements();
			int max = mQueue.size();
			int tsum = 0;
			for (int a = 0; a < max; a++)
			{
				object tx = elements[a];
				TextureMap.MapTile t = (TextureMap.MapTile) tx;

				if (t != null && t.mImg != null)
				{
					tsum++;
				}
			}
			return tsum;
		}

		/// <summary>
		/// The TextureMap thread is loading the texture map here.<br>
		/// This call is send when the activity notifies the textureMap
		/// that he should change the prefered Tile.
		/// </summary>

		public virtual void run()
		{
			TextureMap.MapTile i = null;
			int qmax = mQueue.size();
			int loadedCount = 0;

			try
			{
				int qa = 0;
				while (qa < qmax)
				{
					lock (this)
					{
						loadedCount = countText();
						qmax = mQueue.size();
						// While MAX_TILES images are held, the loop waits 100 ms and retries the
						// same index until cleanUp or a removal frees a slot.
						if (qmax > qa && loadedCount < MAX_TILES)
						{
							i = (TextureMap.MapTile) mQueue.elementAt(qa);
						}
						else
						{
							if (loadedCount >= MAX_TILES)
							{
								wait(100);
								continue;
							}
							break;
						}
						if (bPrioElement)
						{
							// A priority tile inserted at index 0 restarts the scan from the
							// front.
							qa = 0;
							bPrioElement = false;
						}
						else
						{
							qa++;
						}
					}

					if (i.mImg == null)
					{
						loadImage(i, true);
					}
					lock (this)
					{
						// A tile removed from the queue while it loaded has its image freed at
						// once, so removed tiles never keep memory.
						if (!mQueue.contains(i))
						{
							i.cleanUp();
						}
					}
				}

				qa = 0;
				while (qa < qmax)
				{
					if (mBreak)
					{
						mBreak = false;
						break;
					}

					lock (this)
					{
						loadedCount = countText();
						qmax = mQueue.size();
						if (qmax > qa && loadedCount < MAX_TILES)
						{
							i = (TextureMap.MapTile)mQueue.elementAt(qa);
						}
						else
						{
							if (loadedCount >= MAX_TILES)
							{
								wait(100);
								continue;
							}
							break;
						}
						if (bPrioElement)
						{
							qa = 0;
							bPrioElement = false;
						}
						else
						{
							qa++;
						}
					}

					if (i.mImg == null)
					{
						loadImage(i, false);
					}
					lock (this)
					{
						if (!mQueue.contains(i))
						{
							i.cleanUp();
						}
					}
				}
			}
			catch (java.lang.InterruptedException)
			{
				// An interrupt drops every queued tile and its image.
				breakAll();
			}
			catch (Exception e)
			{
				lock (this)
				{
					if (i != null)
					{
						// A tile that failed is taken out of the queue so later passes do not
						// retry it forever.
						i = (TextureMap.MapTile) mQueue.removeElementObject(i);
						if (i != null)
						{
							i.cleanUp();
						}
					}
				}
				Log.logErrorNoUi("Laden fehlgeschlagen:", e);
			}
		}

		/// <summary>
		/// Loads the image for the requested MapTile.<br> </summary>
		/// <param name="tile"> The requested maptile </param>

		public virtual void loadImage(TextureMap.MapTile tile, bool lazyLocalLoad)
		{
			int id = tile.z;
			if (mMaps != null && id >= 0 && id < mMaps.Length)
			{
				MapDescriptor map = mMaps[id];
				Details detail = map.getDetail();
				int numx = tile.x / detail.mTiledWidth;
				int numy = tile.y / detail.mTiledHeight;
				// Tile pixel coordinates are converted to tile indices by the tile size of the map
				// for this zoom level.
				TileImageMaker maker = TileImageMaker.create(map, numx, numy);
				try
				{
					maker.loadTile(null, lazyLocalLoad);
				}
				catch (InvalidFileVersionException)
				{
					// A map file of the wrong version asks the user to reload the net maps, then
					// tries to build the tile anyway.
					Application.getInstance().reloadNetMapsGui((new ReloadMapsParams()).setAskUser(true));
				}

				try
				{
					if (maker.hasTileImage())
					{
						Image mapImg = null;
						try
						{
							mapImg = maker.makeTile(mTextureSamples);
							if (mapImg != null)
							{
								valderen.microedition.lcdui.ImageEx.createMipMapBitmaps(mapImg);
								tile.mImg = mapImg;
							}
						}
						catch (Exception e)
						{
							Log.logErrorNoUi("load Image Error TextureMap: " + maker, e);
						}
					}
					return;
				}
				catch (Exception e)
				{
					Log.logErrorNoUi("load Image Err", e);
					throw e;
				}
				finally
				{
					// The maker is released on every path, including success, a log-and-rethrow,
					// and the early return.
					maker.release();
				}
			}
		}

		/// <summary>
		/// Request a tile from the map and place it into the queue </summary>
		/// <param name="c">  Coordinate to load </param>
		/// <param name="z">  the zoom factor
		///  </param>

		public virtual void requestTile(Coordinate c, int z)
		{
			if (z < mMaps.Length)
			{
				int[] xy = mMaps[z].toXyPoint(c);
				requestTile(xy[0], xy[1], z);
			}
		}

		/// <summary>
		/// Request a tile from the map and place it into the queue </summary>
		/// <param name="x">  X-Coordinate on the image </param>
		/// <param name="y">  Y-Coordinate of the image </param>
		/// <param name="z">  the zoom factor
		///  </param>

		public virtual void requestTile(int x, int y, int z)
		{
			TextureMap.MapTile i = new MapTile(x, y, z, this);

			lock (this)
			{
				if (!mQueue.contains(i))
				{
					// Zoom level 3 requests go to the front of the queue and mark it as priority.
					if (z == 3)
					{
						mQueue.insertElementAt(i, 0);
						bPrioElement = true;
					}
					else
					{
						mQueue.addElement(i);
					}
				}
			}
			// Starts or schedules the loader thread after each request, even if the tile is
			// already queued.
			Executor.exec(this, ExecutorId.TEXTURE_MAP, 0, false, 1000);
		}

		public virtual Coordinate toCoordinate(int x, int y, int z)
		{
			if (z < mMaps.Length)
			{
				return mMaps[z].toCoordinate(x, y);
			}
			return null;
		}

		public virtual int[] toPixel(float lat, float lon, int z)
		{
			if (z < mMaps.Length)
			{
				MapDescriptor d = mMaps[z];
				Coordinate c = new Coordinate(lat, lon, 0);
				return d.toXyPoint(c);
			}
			return null;
		}

		/// <returns> if TextureMap has new requested MapTiles. </returns>
		public virtual bool hasToLoad()
		{
			return !mQueue.isEmpty();
		}

		/// <summary>
		/// removes the last loaded element from the queue </summary>
		/// <returns> the removed element </returns>

		public virtual TextureMap.MapTile removeLastTile()
		{
			lock (this)
			{
				TextureMap.MapTile t = null;
				int size = mQueue.size();
				if (size > 0)
				{
					// Searches backwards for the newest tile that has an image; if none has one,
					// the front tile is returned without being removed.
					for (int i = size - 1; i >= 0; i--)
					{
						t = (MapTile) mQueue.elementAt(i);
						// An empty queue returns null.
						if (t.mImg != null)
						{
							break;
						}
					}
					if (t.mImg != null)
					{
						mQueue.removeElement(t);
					}
				}
				return t;
			}
		}

		/// <summary>
		/// clears the queue and breaks (<code> mBreak = true </code>).<br>
		/// All Tiles will be removed from the textureMap
		/// </summary>

		public virtual void breakAll()
		{
			lock (this)
			{
				breakAll(false);
			}
		}

		/// <summary>
		/// clears the queue and breaks (<code> mBreak = true </code>).<br>
		/// All Tiles will be removed from the textureMap
		/// 
		/// </summary>
		/// <param name="hardbreak">  use only by NetMaster(!) </param>
		public virtual void breakAll(bool hardbreak)
		{
			lock (this)
			{
				mBreak = true;
				int max = mQueue.size();
				for (int i = 0; i < max; i++)
				{
					MapTile t = (MapTile) mQueue.elementAt(i);
					if (t != null)
					{
						t.cleanUp();
					}
				}
				mQueue.removeAllElements();
				if (hardbreak)
				{
					// A hard break also sets the shared HTTP break flag, which stops network loads
					// outside this map.
					HttpConnectionEx.mBreak = true;
				}
			}
		}

		public virtual void breakTile(int x, int y, int z)
		{
			lock (this)
			{
				// A tile built only for the lookup; equality uses only x, y and z.
				MapTile i = new MapTile(x, y, z);
				if (mQueue.contains(i))
				{
					i = (MapTile) mQueue.removeElementObject(i);
					if (i != null)
					{
						i.cleanUp();
					}
				}
			}
		}

		/// <summary>
		/// This Class holds all Informations about one Tile.<br>
		/// The Coordinates (x,y,z) ,where in the original map, the holded Image is, and the Image itself.
		/// </summary>

		public class MapTile : ObjectJava
		{
			/// <summary>
			/// The Tile at x </summary>
			public int x;

			/// <summary>
			/// The Tile at y </summary>

			public int y;

			/// <summary>
			/// The Tile at scale
			/// </summary>
			public int z;

			public int mTextureID = -1;

			public Image mImg = null;

			public TextureMap mMap;

			/// <summary>
			/// Creates a new instance of MapTile
			/// used for adding, properties (x, y, z and mImg)
			/// </summary>
			/// <param name="x"> Tile x </param>
			/// <param name="y"> Tile y </param>
			/// <param name="z"> Tile scale </param>

			public MapTile(int x, int y, int z, TextureMap m) : this(x, y, z)
			{
				mMap = m;
			}

			public MapTile(int x, int y, int z)
			{
				this.x = x;
				this.y = y;
				this.z = z;
			}

			public override bool Equals(object obj)
			{
				// Throws on a non-MapTile argument and on null.
				MapTile t = (MapTile) obj;
				return x == t.x && y == t.y && z == t.z;
			}
			
			public override int hashCode()
			{
				// XOR hashing makes tiles with swapped or permuted coordinates collide; this costs
				// speed only, equality stays correct.
				return x ^ y ^ z;
			}
			
			public override int GetHashCode()
			{
				return hashCode();
			}
			
			public override string ToString()
			{
				return "(" + x + "," + y + "," + z + ") " + mImg;
			}

			public virtual void cleanUp()
			{
				try
				{
					// Needs mMap, so tiles built without a map fail here, and the error is logged.
					lock (mMap)
					{
						int loadNum = mMap.countText();
						if (mImg != null)
						{
							object img = mImg;
							if (img is shared.valderen.microedition.lcdui.IImageEx)
							{
								((shared.valderen.microedition.lcdui.IImageEx)img).recycle(false);
							}
							mImg = null;
						}
						// When the limit was reached before this tile was freed, the loader is
						// restarted so a waiting pass can go on.
						if (loadNum >= MAX_TILES)
						{
							Executor.exec(mMap, ExecutorId.TASK_ID_NET, 0, false);
						}
					}
				}
				catch (Exception e2)
				{
					Log.logErrorNoUi("cleanUp ", e2);
				}
			}
		}
	}
}
