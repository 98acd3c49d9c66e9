using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using dradevex.gui;

namespace dradevex.CheckedTasks
{
	/// <summary>
	/// Downloads a list of files after asking the user (askUser) with Message. Files already in
	/// their folder are not fetched again; a file no base URL has is logged and skipped. Only one
	/// task of an id runs at a time.
	/// </summary>
	public class DownloadTask
	{
		private static readonly HashSet<string> mRunning = new HashSet<string>();

		private readonly Form mOwner;
		private readonly string mId;
		private readonly bool mAskUser;
		private readonly Action<DownloadTask> mSucceeded;
		private readonly Action<Exception> mFailed;

		public string Message { get; set; }
		public List<DownloadFile> Files { get; private set; }

		/// <summary>
		/// Raised after the files were fetched, also when some could not be found.
		/// </summary>
		public event Action<DownloadTask> TaskFinished;

		public DownloadTask(Form owner, string id, bool askUser, string msg, Action<DownloadTask> succeeded, Action<Exception> failed)
		{
			mOwner = owner;
			mId = id;
			mAskUser = askUser;
			Message = msg;
			mSucceeded = succeeded;
			mFailed = failed;
			Files = new List<DownloadFile>();
		}

		/// <summary>
		/// Asks the user, then downloads behind a wait window. Returns false when the user said no
		/// or a task of this id is already running.
		/// </summary>
		public bool Start()
		{
			if (mAskUser && MessageBox.Show(mOwner, Message, "Download", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			lock (mRunning)
			{
				if (!mRunning.Add(mId))
					return false;
			}
			try
			{
				GuiTools.ExecuteBackgroundTaskWait(mOwner, "Lade " + Files.Count + " Dateien...", () => run());
			}
			catch (Exception e)
			{
				if (mFailed != null) mFailed(e);
				else Log.logErrorUi("Download fehlgeschlagen: ", e);
				return false;
			}
			finally
			{
				lock (mRunning) mRunning.Remove(mId);
			}
			return true;
		}

		/// <summary>
		/// Fetches the files; returns how many were fetched.
		/// </summary>
		public int run()
		{
			int fetched = 0;
			foreach (DownloadFile file in Files)
			{
				string dst = Path.Combine(file.DstFolder, file.FileNameEntpackt ?? file.FileName);
				if (File.Exists(dst))
					continue;
				if (fetch(file, dst))
					fetched++;
				else
					Log.logErrorNoUi("Download: " + file.FileName + " nicht gefunden");
			}
			if (mSucceeded != null) mSucceeded(this);
			if (TaskFinished != null) TaskFinished(this);
			return fetched;
		}

		private static bool fetch(DownloadFile file, string dst)
		{
			foreach (string baseUrl in file.BaseUrls)
			{
				string url = baseUrl.TrimEnd('/') + "/" + file.FileName;
				string tmp = dst + ".part";
				try
				{
					using (WebClient client = new WebClient())
						client.DownloadFile(url, tmp);
				}
				catch (WebException e)
				{
					Log.logErrorNoUi("Download " + url + ": " + e.Message);
					continue;
				}
				if (file.FileNameEntpackt == null)
				{
					File.Move(tmp, dst);
					return true;
				}
				using (ZipArchive zip = ZipFile.OpenRead(tmp))
				{
					ZipArchiveEntry entry = zip.GetEntry(file.FileNameEntpackt);
					if (entry != null)
						entry.ExtractToFile(dst);
				}
				File.Delete(tmp);
				return File.Exists(dst);
			}
			return false;
		}
	}
}
