/*
 * Compares the file lists of a local and a remote endpoint for one folder and copies changes in
 * both directions. syncFiles fetches both complete lists and lets FileList.changedFiles pick each
 * side's changes against the other. It then propagates deletion markers and copies the remaining
 * changed files, each in both directions. Every step reports through progressCurrentItemInternal,
 * which also aborts the run once cancel has been called. progressCurrentItem and
 * progressCurrentItemFinished only print when mDebugOutput is set, and both are virtual hooks.
 */
using java.lang;
using shared.valderen.io;
using shared.valderen.util;
using System;
using pelvabex.io;

namespace pelvabex.plugins.FileSync
{
    public class FileSyncLogic : ObjectJava, Runnable
	{
		public const int LEVEL_TEXT = 0;
		public const int LEVEL_FINISHED = 3;

		public const int LEVEL_MAX= 4; 

		public bool mCancel;
		public bool mDebugOutput = false;
	
		public IFileSyncEndpoint mEndpointLocal;
		public IFileSyncEndpoint mEndpointRemote;

		public String mFolderToSync;
	
		/// <summary>
		/// Holds the last text reported per level, indexed 0 to LEVEL_MAX-1, and is used to skip
		/// repeated reports.
		/// </summary>
		public String[] lastProgressItem;

		public bool mNothingChanged;

		private void initMembers()
		{
			mDebugOutput = false;
			lastProgressItem = new System.String[LEVEL_MAX];
		}

		public FileSyncLogic(IFileSyncEndpoint endpointLocal, IFileSyncEndpoint endpointRemote, String folder)
		{
			initMembers();
			mEndpointLocal = endpointLocal;
			mEndpointRemote = endpointRemote;
			mFolderToSync = folder;
		}
	
		/// <summary>
		/// Only sets a flag. The run stops at the next progress report of any level other than
		/// LEVEL_FINISHED, which throws.
		/// </summary>
		public virtual void cancel() {
			mCancel = true;
		}

		public virtual void isAlive()
		{
			mEndpointLocal.isAlive();
			mEndpointRemote.isAlive();
		}

		public virtual void run()
		{
			try
			{
				syncFiles(mFolderToSync);
			}
			catch (Exception e)
			{
                ExceptionEx.printStackTrace(e);
                // Failures are rethrown as a RuntimeException that carries only the text of the
                // original exception.
                throw new RuntimeException(e.ToString());
			}
		}

		/// <summary>
		/// Each deletion marker in files is applied on the other endpoint only when the other side
		/// still has the original and it is unchanged against the marker (hasChanged returns 0).
		/// The other list's entry is then marked deleted too. A changed original is left alone.
		/// </summary>
		public virtual void transferDeletions(String folder, FileList files, FileList otherFiles, 
                                              IFileSyncEndpoint to)
		{
			int Count = files.getFileCount();
			for (int i = 0; i < Count; i++)
			{
				FileList.FileListEntry fInfo = files.getFile(i);
				if (fInfo.isDeletedFile())
				{
					String FilenameOriginal = fInfo.getUndeletedFileName();
					FileList.FileListEntry fInfoOriginal = otherFiles.getFile(FilenameOriginal);
					if (fInfoOriginal != null && fInfoOriginal.hasChanged(fInfo, false) == 0)
					{
						FilenameOriginal = FileIo.combinePath(folder, FilenameOriginal);
						String waiting = "loesche " + FilenameOriginal + " auf " + to.getName();
						
						progressCurrentItemInternal(0, waiting);
						
						to.markAsDeleted(FilenameOriginal);
						fInfoOriginal.markAsDeleted();
						progressCurrentItemFinished();
					}
				}
			}
		}

		/// <summary>
		/// Copies each non-deleted entry of files from one endpoint to the other and passes the
		/// entry's modification time to putFile. The read container is closed in finally even when
		/// the write fails.
		/// </summary>
		public virtual void transferFiles(String folder, FileList files, IFileSyncEndpoint from, IFileSyncEndpoint to)
		{
			int Count = files.getFileCount();
			for (int i = 0; i < Count; i++)
			{
				FileList.FileListEntry fInfo = files.getFile(i);
				if (fInfo.isDeletedFile() == false)
				{
					String Filename = FileIo.combinePath(folder, fInfo.mRealtivFullFileName);
					String waiting = Filename + " von " + from.getName() + " nach " + to.getName();
					
					progressCurrentItemInternal(0, waiting);
					
					InputStreamContainer reader = null;
					try
					{
						reader = from.getFile(Filename);
						to.putFile(reader.getInputStream(), Filename, fInfo.mLastModified);
					}
					finally
					{
					    if (reader != null)
					        reader.close();
					}

					progressCurrentItemFinished();
				}
			}
		}

		public virtual void syncFiles(String folder)
		{
			// -1 is passed as maxDepth to both endpoints.
			FileList filesLocal  = mEndpointLocal.getFileList(folder, -1);
			FileList filesRemote = mEndpointRemote.getFileList(folder, -1);

			// Times are only used in the comparison when both endpoints support them.
			bool supportsLastModifiedTime = mEndpointLocal.supportsLastModifiedTime() && mEndpointRemote.supportsLastModifiedTime();
			
			FileList filesLocalChanged  = FileList.changedFiles(mDebugOutput, supportsLastModifiedTime, filesLocal, filesRemote);
			FileList filesRemoteChanged = FileList.changedFiles(mDebugOutput, supportsLastModifiedTime, filesRemote, filesLocal);
			
			// Computed before any transfer, so it reflects the lists as they were fetched.
			bool nothingChanged = filesLocalChanged.getFileCount() == 0 && 
				filesRemoteChanged.getFileCount() == 0;
			
			// Deletions go first in both directions, then the copies.
			transferDeletions(folder, filesLocalChanged,  filesRemote, mEndpointRemote);
			transferDeletions(folder, filesRemoteChanged, filesLocal,  mEndpointLocal);

			transferFiles(folder, filesLocalChanged,  mEndpointLocal,  mEndpointRemote);
			transferFiles(folder, filesRemoteChanged, mEndpointRemote, mEndpointLocal);

			// Stored only after all transfers succeed. An exception leaves the previous value in
			// place.
			mNothingChanged = nothingChanged;
			if (nothingChanged)
			{
				progressCurrentItemInternal(0, folder + ": alles aktuell.");
				progressCurrentItemFinished();
			}
		}

		public virtual bool somethingChanged()
		{
			return !mNothingChanged;
		}
		
		/// <summary>
		/// Throws once cancelled, except at the finished level. A report identical to the last one
		/// at the same level, by reference or by Equals, is dropped. A null item is forwarded
		/// unless the previous one was also null. Example: reporting "x: alles aktuell." twice at
		/// level 0 calls progressCurrentItem once.
		/// </summary>
		public virtual void progressCurrentItemInternal(int level, String item)
		{
			if (level != LEVEL_FINISHED && mCancel)
				throw new Exception("Abgebrochen!");

			String last = lastProgressItem[level];
			if (last == item)
				return;
			if (last != null && last.Equals(item))
				return;
			progressCurrentItem(level, item);
			lastProgressItem[level] = item;
		}

		public virtual void progressCurrentItem(int level, String item)
		{
			if (mDebugOutput)
				System.SystemJava.out2.print(level + ": " + item);
		}

		public virtual void progressCurrentItemFinished()
		{
			if (mDebugOutput)
				System.SystemJava.out2.println(" OK");
		}
	}
}
