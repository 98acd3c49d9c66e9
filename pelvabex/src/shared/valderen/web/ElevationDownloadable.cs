/*
 * Fetches elevation data for every tile of the default elevation model that covers a bounding box,
 * reporting each tile as progress. start runs the tile loop either on the calling thread, when
 * startSync is set, or as a map-loader task. cancelDownload clears running, which the loop checks
 * after each tile. When the loop ends, the runnable reports cancelled if running had been cleared
 * and finished otherwise. The box is either given directly or read from the "BoundingBox" entry of
 * an atlas.mf properties file below a given path.
 */
using System;
using valderen.util;
using shared.valderen.elevation;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.web;
using java.lang;

namespace shared.valderen.web
{
	public class ElevationDownloadable : shared.valderen.web.DownloadableBase
	{
		/// <summary>
		/// Normalized on construction; null when FileDB returns no atlas.mf stream for the path
		/// given.
		/// </summary>
		public shared.valderen.location.BoundingBox boundingBox;

		/// <summary>
		/// Set only by the path constructor; getReceivedUrl wraps it and returns null without it.
		/// </summary>
		public string url;

		/// <summary>
		/// Set by start and cleared by cancelDownload or by the runnable at its end; the tile loop
		/// stops once it is false.
		/// </summary>
		public bool running;

		/// <summary>
		/// Holds 100 until the loop computes the real tile count; getFilesizeInMb returns this
		/// count, not megabytes.
		/// </summary>
		public int totalTileCount;

		/// <summary>
		/// When true, start runs the whole download on the caller's thread and returns only after
		/// the listeners were notified.
		/// </summary>
		public bool startSync;

		private void initMembers()
		{
			this.totalTileCount = 100;
		}

		public ElevationDownloadable(shared.valderen.location.BoundingBox boundingBox)
		{
			initMembers();
			this.boundingBox = boundingBox.normalize();
		}

		public ElevationDownloadable(string pkFileUrl)
		{
			initMembers();
			this.url = pkFileUrl;
			this.boundingBox = getBoundingBox(pkFileUrl);
		}

		public virtual shared.valderen.location.BoundingBox getBoundingBox()
		{
			return this.boundingBox;
		}

		public virtual void setStartSync(bool synchron)
		{
			this.startSync = synchron;
		}

		public override string getUrl()
		{
			return null;
		}

		public override shared.valderen.web.ReceivedUrl getReceivedUrl()
		{
			if (this.url == null)
			{
				return null;
			}
			return new shared.valderen.web.ReceivedUrl(this.url);
		}

		public override int getFilesizeInMb()
		{
			return this.totalTileCount;
		}

		public override void start()
		{
			this.running = true;
			executeInBackground(new DownloadRunnable(this));
		}

		public override bool supportsCancel()
		{
			return true;
		}

		public override void cancelDownload()
		{
			this.running = false;
		}

		public override string getDownloadFilepath()
		{
			return null;
		}

		public override object getTag()
		{
			return null;
		}

		public virtual void downloadElevationTiles()
		{
			shared.valderen.elevation.IElevationModel model = getElevationModel();
			int[] topLeftTileNo = model.getTileNumber(this.boundingBox.getTopLeft());
			int[] bottomRightTile = model.getTileNumber(this.boundingBox.getBottomRight());
			int left = topLeftTileNo[shared.valderen.elevation.IElevationModelImpl.IDX_X];
			int right = bottomRightTile[shared.valderen.elevation.IElevationModelImpl.IDX_X];
			int top = topLeftTileNo[shared.valderen.elevation.IElevationModelImpl.IDX_Y];
			int bottom = bottomRightTile[shared.valderen.elevation.IElevationModelImpl.IDX_Y];
			int totalNr = 0;
			// Example: a top-left tile of (3,5) and a bottom-right tile of (4,7) give
			// (4-3+1)*(7-5+1) = 6 tiles, visited row by row with totalNr running from 1 to 6.
			this.totalTileCount = (right - left + 1) * (bottom - top + 1);
			{
				int y = top;
				for (; y <= bottom; y++)
				{
					{
						int x = left;
						for (; x <= right; x++)
						{
							totalNr++;
							processOneTile(model, totalNr, x, y);
							// A cancel takes effect only after the current tile; the outer check
							// then leaves the row loop as well.
							if (!this.running)
							{
								break;
							}
						}
					}
					if (!this.running)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Progress is sent before the fetch, so its value counts tiles started. A failing tile is
		/// reported as a final error, setting hasError, yet the loop goes on with the next tiles.
		/// </summary>
		public virtual void processOneTile(shared.valderen.elevation.IElevationModel model, int totalNr, int x, int y)
		{
			try
			{
				notifyProgress(totalNr);
				model.ensureDataExists(x, y);
			}
			catch (System.Exception e)
			{
				notifyError(e.getMessage(), false, true);
			}
		}

		public virtual void executeInBackground(java.lang.Runnable runnable)
		{
			if (this.startSync)
			{
				runnable.run();
			}
			else
			{
				pelvabex.util.Executor.exec(runnable, pelvabex.util.ExecutorId.MAP_LOADER_TASK_ID);
			}
		}

		public virtual shared.valderen.elevation.IElevationModel getElevationModel()
		{
			return global::valderen.elevation.Elevations.getDefaultModel();
		}

		/// <summary>
		/// Reads atlas.mf below the given path and returns null when FileDB has no such file.
		/// </summary>
		public virtual shared.valderen.location.BoundingBox getBoundingBox(string pkFileUrl)
		{
			shared.valderen.util.MyHashtable props = shared.valderen.web.ElevationDownloadable.getProps(pelvabex.io.FileIo.combinePath(pkFileUrl, "/atlas.mf"));
			if (props == null)
			{
				return null;
			}
			return new shared.valderen.location.BoundingBox(props.getString("BoundingBox")).normalize();
		}

		public static shared.valderen.util.MyHashtable getProps(string pkFileUrl)
		{
			java.io.InputStream props = shared.valderen.io.FileDB.getFile(pkFileUrl, null, 2);
			if (props != null)
			{
				return shared.valderen.web.ElevationDownloadable.loadPropsAndCloseStream(props);
			}
			return null;
		}

		/// <summary>
		/// Loads into a table that keeps entry order, then closes the stream it was given.
		/// </summary>
		public static shared.valderen.util.MyHashtable loadPropsAndCloseStream(java.io.InputStream istr)
		{
			shared.valderen.util.MyHashtableKeepOrder props = new shared.valderen.util.MyHashtableKeepOrder();
			props.load(istr);
			istr.close();
			return props;
		}

		public class DownloadRunnable : java.lang.Runnable
		{
			private shared.valderen.web.ElevationDownloadable owner;

			public DownloadRunnable(shared.valderen.web.ElevationDownloadable owner)
			{
				this.owner = owner;
			}

			public virtual void run()
			{
				this.owner.downloadElevationTiles();
				// running is read before it is cleared, so that a cancel during the loop leads to
				// notifyCancelled instead of notifyFinished.
				bool cancelled = !this.owner.running;
				this.owner.running = false;
				if (cancelled)
				{
					this.owner.notifyCancelled();
				}
				else
				{
					this.owner.notifyFinished();
				}
			}
		}
	}
}
