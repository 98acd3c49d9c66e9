using javax.microedition.io;
using javax.microedition.io.file;

namespace shared.valderen.io
{
	/// <summary>
	/// Fetches one URL into one file (a path or file URL). With resume set, a file already there
	/// is continued from its end (a range request; a server answering with the whole body starts
	/// it anew). With the temporary file enabled, the data goes to "name.tmp", which takes the
	/// file's place only when complete. Subclasses hear of the body's length (and may refuse it)
	/// and of the progress (and may cancel).
	/// </summary>
	public class HttpFileDownloader : java.lang.ObjectJava
	{
		public string mUrl;
		public string mFileUrl;
		public bool mResume;
		public bool mWriteToTempFile;
		public bool mFinished;

		public HttpFileDownloader(string url, string filePath, bool resume)
		{
			mUrl = url;
			mFileUrl = filePath.StartsWith("file:") ? filePath : FileSystemRegistry.toUrl(filePath);
			mResume = resume;
		}

		public virtual HttpFileDownloader enableWriteToTempFileAndRenameWhenFinished()
		{
			mWriteToTempFile = true;
			return this;
		}

		public virtual bool isFinished()
		{
			return mFinished;
		}

		/// <summary>
		/// Throws on an HTTP answer other than 200 or 206, and on I/O errors; returns unfinished
		/// when refused or canceled.
		/// </summary>
		public virtual void process()
		{
			mFinished = false;
			string target = mWriteToTempFile ? mFileUrl + ".tmp" : mFileUrl;
			FileConnection fc = (FileConnection)Connector.open(target);
			HttpConnection conn = null;
			java.io.OutputStream output = null;
			java.io.InputStream input = null;
			try
			{
				long offset = mResume && fc.exists() ? fc.fileSize() : 0;
				conn = (HttpConnection)Connector.open(mUrl);
				conn.setRequestMethod(HttpConnection.GET);
				if (offset > 0)
				{
					conn.setRequestProperty("Range", "bytes=" + offset + "-");
				}
				int code = conn.getResponseCode();
				if (code == HttpConnection.HTTP_OK)
				{
					offset = 0;
				}
				else if (code != 206)
				{
					throw new java.io.IOException("HTTP " + code + " for " + mUrl);
				}
				if (!onVerifyContentLength(offset, conn.getLength()))
				{
					return;
				}
				if (offset == 0 && fc.exists())
				{
					fc.delete();
				}
				if (!fc.exists())
				{
					pelvabex.io.FileIo.createDirectoryRecursive(target.Substring(0, target.LastIndexOf('/') + 1));
					fc.create();
				}
				output = fc.openOutputStream(offset);
				input = conn.openInputStream();
				byte[] buf = new byte[16384];
				long total = offset;
				int n;
				while ((n = input.read(buf)) > 0)
				{
					output.write(buf, 0, n);
					total += n;
					if (onProgress(n, total))
					{
						return;
					}
				}
				output.close();
				output = null;
				if (mWriteToTempFile)
				{
					fc.rename(mFileUrl);
				}
				mFinished = true;
			}
			finally
			{
				if (output != null)
				{
					output.close();
				}
				if (input != null)
				{
					input.close();
				}
				if (conn != null)
				{
					conn.close();
				}
				fc.close();
			}
		}

		/// <summary>Returns true to cancel.</summary>
		public virtual bool onProgress(long bytesProcessed, long totalBytesProcessed)
		{
			return false;
		}

		/// <summary>Returns false to refuse the body (offset bytes are here already).</summary>
		public virtual bool onVerifyContentLength(long offset, long contentLength)
		{
			return true;
		}
	}
}
