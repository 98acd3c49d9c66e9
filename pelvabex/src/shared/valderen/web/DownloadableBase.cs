/*
 * Shared base for downloads: holds the listener list and turns the notify calls made by subclasses
 * into callbacks on every registered listener. Subclasses supply the URL, size, start and cancel,
 * and they report progress, header, errors, cancellation and completion through the notify
 * methods. An error that is not marked for retry sets hasError, and from then on notifyFinished
 * skips both beforeFinishedSuccess and the finished callbacks, so a failed download is not
 * reported as finished.
 */
using valderen.io;
using valderen.util;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.web;
using java.io;
using java.util;

namespace shared.valderen.web
{
	public abstract class DownloadableBase : java.lang.ObjectJava, IDownloadable
	{
		/// <summary>
		/// Created by initMembers in the constructor; every notify method loops over it.
		/// </summary>
		public shared.valderen.util.VectorNS/**/<IDownloadableListener> mListeners;

		/// <summary>
		/// Set by notifyError when willRetry is false; nothing in this class clears it.
		/// </summary>
		public bool hasError;

		private void initMembers()
		{
			this.mListeners = new shared.valderen.util.VectorNS/**/<IDownloadableListener>();
		}

		public abstract string getUrl();

		public abstract ReceivedUrl getReceivedUrl();

		public abstract int getFilesizeInMb();

		public abstract void start();

		public abstract bool supportsCancel();

		public abstract void cancelDownload();

		public abstract string getDownloadFilepath();

		public virtual void addListener(IDownloadableListener listener)
		{
			this.mListeners.add(listener);
		}

		public virtual void removeListener(IDownloadableListener listener)
		{
			this.mListeners.remove(listener);
		}

		public virtual object getTag()
		{
			return null;
		}

		/// <summary>
		/// A retryable error only informs listeners, while a final one also marks the download as
		/// failed; displayError is passed on to listeners unchanged.
		/// </summary>
		public virtual void notifyError(string errorMessage, bool willRetry, bool displayError)
		{
			if (!willRetry)
			{
				this.hasError = true;
			}
			{
				foreach (shared.valderen.web.IDownloadableListener listener in this.mListeners)
				{
					listener.onError(errorMessage, willRetry, this, displayError);
				}
			}
		}

		public virtual void notifyProgress(int progress)
		{
			{
				foreach (shared.valderen.web.IDownloadableListener listener in this.mListeners)
				{
					listener.onDownloadProgress(progress, this);
				}
			}
		}

		/// <summary>
		/// Hook that runs just before listeners hear of success, and only when no final error
		/// occurred; empty by default.
		/// </summary>
		public virtual void beforeFinishedSuccess()
		{
		}

		public virtual void notifyFinished()
		{
			if (!this.hasError)
			{
				this.beforeFinishedSuccess();
				{
					foreach (shared.valderen.web.IDownloadableListener listener in this.mListeners)
					{
						listener.onDownloadFinished(this);
					}
				}
			}
		}

		public virtual void notifyCancelled()
		{
			{
				foreach (shared.valderen.web.IDownloadableListener listener in this.mListeners)
				{
					listener.onCancel(this);
				}
			}
		}

		public virtual void notifyHeader(shared.valderen.io.IHeaderMetaInfo header)
		{
			{
				foreach (shared.valderen.web.IDownloadableListener listener in this.mListeners)
				{
					listener.onDownloadHeaderReceived(header);
				}
			}
		}

		public DownloadableBase()
		{
			initMembers();
		}
	}
}
