/*
 * Downloads one URL, possibly split into several blocks, into a destination directory, with
 * retries, size and disk-space checks, and progress reported in whole megabytes. start queues a
 * DownloadRunnable as a map-loader task. The runnable calls startSync up to MAX_RETRY_COUNT times,
 * counting down 5 seconds between attempts, and turns the last exception into a final error.
 * startSync reads an optional header, writes a marker properties file, downloads each block
 * through a ProgressFileDownloader and deletes the marker afterwards. The block downloaders share
 * single-element arrays with startSync, so byte counts and the last reported megabyte carry over
 * between blocks, and they poll canceled so that cancelDownload stops a running transfer.
 */
using System;
using valderen.io;
using valderen.util;
using shared.valderen.io;
using shared.valderen.util;
using shared.valderen.web;
using java.io;
using java.lang;
using javax.microedition.io;
using java.util;
using javax.microedition.io;

namespace shared.valderen.web
{
	public class HttpDownloadable : shared.valderen.web.DownloadableBase
	{
		/// <summary>
		/// Number of startSync attempts made by DownloadRunnable, counting the first one.
		/// </summary>
		public const int MAX_RETRY_COUNT = 30;

		public const int MIN_FREE_DISKSPACE_MB = 250;

		public shared.valderen.web.ReceivedUrl receivedUrl;

		public string dstDir;

		/// <summary>
		/// Set by cancelDownload; polled by waitSeconds, the progress callback and the runnable.
		/// </summary>
		public bool canceled;

		/// <summary>
		/// True from start until the runnable ends; waitUntilFinished polls it.
		/// </summary>
		public bool running;

		public shared.valderen.io.HttpFileDownloader curDownloader;

		/// <summary>
		/// Optional header set through setHeaderCheck; when present, its block count splits the
		/// download and its size serves as a fallback in getFilesizeInMb.
		/// </summary>
		public shared.valderen.io.IHeaderMetaInfo mHeader;

		public object tag;

		public int currentReTryCount;

		/// <summary>
		/// Content length of the current block as passed to onVerifyContentLength; the last
		/// fallback for the size.
		/// </summary>
		public long currentFileContentLength;

		public HttpDownloadable(string url, string dstDir)
		{
			receivedUrl = new shared.valderen.web.ReceivedUrl(url);
			this.dstDir = dstDir;
		}

		public HttpDownloadable(shared.valderen.web.ReceivedUrl url, string dstDir)
		{
			this.receivedUrl = url;
			this.dstDir = dstDir;
		}

		public virtual void setHeaderCheck(shared.valderen.io.IHeaderMetaInfo header)
		{
			this.mHeader = header;
		}

		public override string getUrl()
		{
			return this.receivedUrl.getUrl();
		}

		public override shared.valderen.web.ReceivedUrl getReceivedUrl()
		{
			return this.receivedUrl;
		}

		/// <summary>
		/// Sizes are tried in this order: the file size from ReceivedUrl, then the header size,
		/// then the current block length, all in bytes. Integer division truncates, e.g.
		/// 262,144,000 bytes gives 250 MB and 1,000,000 bytes gives 0.
		/// </summary>
		public override int getFilesizeInMb()
		{
			_ = this.curDownloader;
			long fileSizeMB = this.receivedUrl.getFileSize();
			if (fileSizeMB <= 0 && this.mHeader != null)
			{
				fileSizeMB = this.mHeader.getSize();
			}
			if (fileSizeMB > 0)
			{
				return (int)(fileSizeMB / 1024 / 1024);
			}
			return (int)(this.currentFileContentLength / 1024 / 1024);
		}

		public override void start()
		{
			this.running = true;
			pelvabex.util.Executor.exec(new DownloadRunnable(this), pelvabex.util.ExecutorId.MAP_LOADER_TASK_ID);
		}

		/// <summary>
		/// Sleeps one second per step and after each step sends a retryable error with the seconds
		/// left, e.g. "[2/30] in '5s'" and then "'4s'". Returns true as soon as canceled is seen at
		/// the start of a step, and false once all seconds have passed; interrupts are ignored.
		/// </summary>
		public virtual bool waitSeconds(string message, int seconds)
		{
			{
				int i = 0;
				for (; i < seconds; i++)
				{
					if (this.canceled)
					{
						return true;
					}
					try
					{
						java.lang.Thread.sleep(1000);
					}
					catch (java.lang.InterruptedException)
					{
					}
					notifyError(message + " in '" + ("" + (seconds - i)) + "s'", true, true);
				}
			}
			return false;
		}

		public virtual void startSync()
		{
			if (!requestReadHeaderAndCheckSize())
			{
				// When verification fails, verify has already informed listeners.
				return;
			}
			// Without a header the block count is 0, which is passed to ReceivedUrl as it is.
			int blockCount = this.mHeader != null ? (int)this.mHeader.getBlockCount() : 0;
			string[] httpUrls = this.receivedUrl.getHttpUrls(blockCount);
			string[] filePaths = this.receivedUrl.getFileUrls(blockCount, this.dstDir);
			// The marker records the source URL in the destination directory while blocks load; an
			// exception from a block skips the free call below, so the marker file then stays on
			// disk.
			shared.valderen.web.DownloadProperties props = new shared.valderen.web.DownloadProperties(this.receivedUrl).save(this.receivedUrl.getMarkerFileUrl(this.dstDir));
			// Single-element arrays act as counters shared with the ProgressFileDownloader
			// callbacks: bytes of the current block, bytes of completed blocks and the last
			// megabyte value reported.
			long[] currentFileLoaded = new long[1];
			long[] allDataLoaded = new long[1];
			int[] lastReportedValue = new int[1];
			{
				int index = 0;
				for (; index < httpUrls.Length; index++)
				{
					string httpUrl = httpUrls[index];
					string filepath = filePaths[index];
					shared.valderen.io.HttpFileDownloader hfd = new ProgressFileDownloader(httpUrl, filepath, true, allDataLoaded, lastReportedValue, currentFileLoaded, this).enableWriteToTempFileAndRenameWhenFinished();
					this.curDownloader = hfd;
					hfd.process();
					// An unfinished block, such as after a cancel from onProgress, stops later
					// blocks; a cancel is then reported as cancelled, not finished.
					if (!hfd.isFinished())
					{
						break;
					}
					// The finished block's bytes move into the total, so progress for the next
					// block continues from there.
					allDataLoaded[0] += currentFileLoaded[0];
					currentFileLoaded[0] = 0;
				}
			}
			props.free();
			if (this.canceled)
			{
				notifyCancelled();
				return;
			}
			notifyFinished();
		}

		/// <summary>
		/// Returns true at once when no header is set. Otherwise it sends a GET to the first http
		/// URL, tells listeners if the header reads from the response, and checks only
		/// verifyExternal, not disk space.
		/// </summary>
		public virtual bool requestReadHeaderAndCheckSize()
		{
			if (this.mHeader != null)
			{
				string[] hu = this.receivedUrl.getHttpUrls();
				if (hu.Length > 0)
				{
					javax.microedition.io.HttpConnection conn = (javax.microedition.io.HttpConnection)javax.microedition.io.Connector.open(hu[0]);
					conn.setRequestMethod(javax.microedition.io.HttpConnection.GET);
					java.io.InputStream headerStream = conn.openInputStream();
					if (this.mHeader.read(headerStream))
					{
						notifyHeader(this.mHeader);
					}
				}
				return verify(false, 0);
			}
			return true;
		}

		public virtual bool verifyExternal(shared.valderen.web.ReceivedUrl url, shared.valderen.io.IHeaderMetaInfo headerMetaInfo)
		{
			// override to verify external things!
			return true;
		}

		public virtual bool verify(bool verifyDiskSpace, long alreadyLoaded)
		{
			if (!verifyExternal(this.receivedUrl, this.mHeader))
			{
				notifyError("", false, false);
				return false;
			}
			if (verifyDiskSpace && !verifyAvailableDiskSpace(alreadyLoaded))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares free space with what is still to load, in MB: with a 250 MB total, 104,857,600
		/// bytes already loaded and 120 MB free, needed is 150, so a final disk-space error is sent
		/// and false is returned.
		/// </summary>
		public virtual bool verifyAvailableDiskSpace(long alreadyLoaded)
		{
			long available = getAvailableMemorySizeMB();
			long needed = getFilesizeInMb() - alreadyLoaded / 1024 / 1024;
			if (available < needed)
			{
				string message = shared.valderen.util.StringHelper.replaceVariables(shared.valderen.lang.StringTable.mDiskSpaceTooLow, new string[] { available + "MB", needed + "MB" });
				notifyError(message, false, true);
				return false;
			}
			return true;
		}

		public virtual long getAvailableMemorySizeMB()
		{
			return global::valderen.io.MemoryStatus.getAvailableMemorySize(this.dstDir) / 1024 / 1024;
		}

		public override bool supportsCancel()
		{
			return true;
		}

		public override void cancelDownload()
		{
			this.canceled = true;
		}

		public override string getDownloadFilepath()
		{
			// Path of the first file in the list ReceivedUrl builds for the destination directory.
			return this.receivedUrl.getFileUrls(this.dstDir)[0];
		}

		/// <summary>
		/// Polls running every 100 ms and returns true once it is false; returns false on timeout
		/// or on interrupt, and the timeout is checked only after each sleep.
		/// </summary>
		public virtual bool waitUntilFinished(int timeoutMs)
		{
			long start = System.SystemJava.currentTimeMillis();
			do
			{
				if (!this.running)
				{
					return true;
				}
				try
				{
					java.lang.Thread.sleep(100);
				}
				catch (java.lang.InterruptedException)
				{
					return false;
				}
			}
			while (System.SystemJava.currentTimeMillis() - start <= timeoutMs);
			return false;
		}

		public override object getTag()
		{
			return this.tag;
		}

		public virtual void setTag(object tag)
		{
			this.tag = tag;
		}

		public class DownloadRunnable : java.lang.Runnable
		{
			private shared.valderen.web.HttpDownloadable owner;

			public DownloadRunnable(shared.valderen.web.HttpDownloadable owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// The first attempt starts at once; later attempts wait 5 seconds first and end as
			/// cancelled if canceled is set during the wait. A startSync that returns ends the
			/// loop, while an exception is reported as retryable, or as cancelled when canceled is
			/// set. Only when every attempt has thrown is the last exception sent as a final error.
			/// </summary>
			public virtual void run()
			{
				System.Exception lastError = null;
				{
					int trial = 0;
					for (; trial < MAX_RETRY_COUNT; trial++)
					{
						try
						{
							// trial + 1 gives the attempt number counting from one, e.g. the
							// second attempt shows "[2/30]".
							if (trial > 0 && this.owner.waitSeconds("[" + (trial + 1) + "/" + MAX_RETRY_COUNT + "]", 5))
							{
								this.owner.notifyCancelled();
								break;
							}
							lastError = null;
							this.owner.startSync();
							break;
						}
						catch (System.Exception e)
						{
							if (this.owner.canceled)
							{
								this.owner.notifyCancelled();
								lastError = null;
								break;
							}
							shared.valderen.util.Log.logInfo("HttpDownloadable trialCount:" + trial, 0);
							this.owner.notifyError(e.getMessage(), true, true);
							lastError = e;
						}
					}
				}
				if (lastError != null)
				{
					this.owner.notifyError(lastError.getMessage(), false, true);
				}
				this.owner.running = false;
			}
		}

		public class ProgressFileDownloader : shared.valderen.io.HttpFileDownloader
		{
			private long[] allDataLoaded;

			private int[] lastReportedValue;

			private long[] currentFileLoaded;

			private shared.valderen.web.HttpDownloadable owner;

			public ProgressFileDownloader(string url, string filePath, bool option, long[] allDataLoaded, int[] lastReportedValue, long[] currentFileLoaded, shared.valderen.web.HttpDownloadable owner) : base(url, filePath, option)
			{
				this.allDataLoaded = allDataLoaded;
				this.lastReportedValue = lastReportedValue;
				this.currentFileLoaded = currentFileLoaded;
				this.owner = owner;
			}

			/// <summary>
			/// Adds completed blocks to this block's bytes: 10 MB done plus 2.5 MB of the current
			/// block gives 12, and a progress notice goes out only when that whole number changes.
			/// Returning canceled tells the downloader to stop.
			/// </summary>
			public override bool onProgress(long bytesProcessed, long totalBytesProcessed)
			{
				this.currentFileLoaded[0] = totalBytesProcessed;
				int loadedMb = (int)((this.currentFileLoaded[0] + this.allDataLoaded[0]) / 1024 / 1024);
				if (loadedMb != this.lastReportedValue[0])
				{
					this.lastReportedValue[0] = loadedMb;
					this.owner.notifyProgress(loadedMb);
				}
				return this.owner.canceled;
			}

			/// <summary>
			/// Blocks under 32000 bytes skip every check; larger ones run verify with the
			/// disk-space check, counting completed blocks plus the resume offset as already
			/// loaded.
			/// </summary>
			public override bool onVerifyContentLength(long offset, long contentLength)
			{
				this.owner.currentFileContentLength = contentLength;
				long alreadyLoaded = this.allDataLoaded[0] + offset;
				if (contentLength < 32000)
				{
					return true;
				}
				return this.owner.verify(true, alreadyLoaded);
			}
		}

		/// <summary>
		/// Behaves like ProgressFileDownloader, with the same shared counters and the same checks.
		/// </summary>
		public class ProgressFileDownloader2 : shared.valderen.io.HttpFileDownloader
		{
			private long[] allDataLoaded;

			private int[] lastReportedValue;

			private long[] currentFileLoaded;

			private shared.valderen.web.HttpDownloadable owner;

			public ProgressFileDownloader2(string url, string filePath, bool option, long[] allDataLoaded, int[] lastReportedValue, long[] currentFileLoaded, shared.valderen.web.HttpDownloadable owner) : base(url, filePath, option)
			{
				this.allDataLoaded = allDataLoaded;
				this.lastReportedValue = lastReportedValue;
				this.currentFileLoaded = currentFileLoaded;
				this.owner = owner;
			}

			public override bool onProgress(long bytesProcessed, long totalBytesProcessed)
			{
				this.currentFileLoaded[0] = totalBytesProcessed;
				int loadedMb = (int)((this.currentFileLoaded[0] + this.allDataLoaded[0]) / 1024 / 1024);
				if (loadedMb != this.lastReportedValue[0])
				{
					this.lastReportedValue[0] = loadedMb;
					this.owner.notifyProgress(loadedMb);
				}
				return this.owner.canceled;
			}

			public override bool onVerifyContentLength(long offset, long contentLength)
			{
				this.owner.currentFileContentLength = contentLength;
				long alreadyLoaded = this.allDataLoaded[0] + offset;
				if (contentLength < 32000)
				{
					return true;
				}
				return this.owner.verify(true, alreadyLoaded);
			}
		}
	}
}
