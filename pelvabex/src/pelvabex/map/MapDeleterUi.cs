/*
 * Deletes a map's files from storage, optionally after asking the user, and runs the deletion on a
 * background task while a progress animation shows. deleteMapYesNo asks first, and a yes answer or
 * a deleteMap call leads to deleteMapAsync, which starts the ticker and hands a task to Executor.
 * The task's init calls beforeDeleteMap, does the deletion while holding lock2, then calls
 * afterDeleteMap. Its show logs any error and calls afterDeleteMapUi, which stops the ticker and
 * runs the finished callback. All hook methods are virtual so subclasses can override them.
 */
using System;
using pelvabex.gui;
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.io;
using shared.valderen.io.pk;
using java.lang;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.map
{
	public class MapDeleterUi : java.lang.ObjectJava
	{
		public FileOrMap map;
		public DeleteMode mode;
		public System.Object lock2;
		/// <summary>
		/// Run on completion and also when the user declines; may stay null.
		/// </summary>
		public java.lang.Runnable finished;
		public MapDeleterUi(FileOrMap map, DeleteMode mode, System.Object lock2)
		{
			this.map = map;
			this.mode = mode;
			// A null lock is replaced by a private object so the lock statement in the task never
			// gets null, while a shared object serializes deletions across instances.
			this.lock2 = (lock2 != null) ? lock2 : new System.Object();
		}
		public virtual pelvabex.map.MapDeleterUi setFinishedCallback(java.lang.Runnable runnable)
		{
			this.finished = runnable;
			return this;
		}
		public virtual void  beforeDeleteMapUi(FileOrMap map)
		{
			pelvabex.gui.GuiMaster.startProgressAnimationTicker(true, shared.valderen.lang.StringTable.mCmdLoadMaps);
		}
		public virtual void  beforeDeleteMap(FileOrMap map)
		{
		}
		public virtual void  afterDeleteMap(FileOrMap map)
		{
		}
		public virtual void  afterDeleteMapUi(bool success)
		{
			pelvabex.gui.GuiMaster.startProgressAnimationTicker(false, shared.valderen.lang.StringTable.mCmdLoadMaps);
			if (finished != null)
				finished.run();
		}
		public virtual pelvabex.io.FileIo.IProgressListener createProgressListener()
		{
			return pelvabex.gui.AlertBox.createProgressListener();
		}
		public virtual DeleteMode getMode()
		{
			return mode;
		}
		//---------------- map deleting part ----------------
		public virtual void  deleteMapYesNo()
		{
			pelvabex.gui.AlertBox.showYesNo(StringTable.mQuestion, StringHelper.replaceVariables(StringTable.mDeleteFileQuestion, new System.String[]{this.map.getName()}), 
				new MapDeleterUiCommandListener(this));
		}
		
		public virtual void  deleteMap()
		{
			deleteMapAsync();
		}
		
		public virtual void  deleteMapAsync()
		{
			beforeDeleteMapUi(map);
			Executor.exec(new MapDeleterUiUITask(lock2, this));
		}

		public virtual void  deleteMap(FileOrMap map, FileIo.IProgressListener pr)
		{
			System.String s = map.getFile();
			// Paths without a slash are skipped, so nothing is deleted for them.
			if (s != null && s.Contains("/")) {
				// A .pk2 path stands for a multi-block archive: all block files are deleted
				// together, but only if the first block exists.
				if (s.Contains(".pk2")) {
					IVectorNsRead<string> files = new PkFileUrl(s).getAllBlockFiles();
					string[] a = new string[files.size()];
					files.toArray(a);
					if (FileIo.existsDirect(a[0])) {
						FileIo.delete(a, pr);
					}
				} else {
					string dir = FileIo.getDirectoryFromPath(s);
					string file = FileIo.getFileFromPath(dir);
					// For s "/sd/maps/Erlangen/x.map", dir is "/sd/maps/Erlangen", so unless the
					// map has its own file the whole Erlangen folder goes; a map lying directly in
					// "maps" removes only s, keeping the shared folder.
					string toBeDeleted = "maps".Equals(file) || map.hasFile() ? s : dir;
					deleteFileOrFolder(toBeDeleted, pr);
				}
			}
		}
		public virtual void  deleteFileOrFolder(string fileOrFolder, FileIo.IProgressListener pr)
		{
			// In ClearCache mode the folder itself is kept and only its direct subfolders are
			// removed, so loose files inside it survive.
			if ((mode == DeleteMode.ClearCache) && FileIo.isDirectory(fileOrFolder)) {
				FileIo.delete(MapDeleterUi.getSubFolders(fileOrFolder), pr);
			} else {
				if (FileIo.existsDirect(fileOrFolder))
					FileIo.delete(fileOrFolder, pr);
			}
		}
		public static string[] getSubFolders(System.String folder)
		{
			FileList files = new pelvabex.io.FileList(0, new string[]{folder}, 1);
			VectorNS<string> sboFolders = new VectorNS<string>();
			for (int i = 0; i < files.getFileCount(); i++) {
				pelvabex.io.FileList.FileListEntry  fi = files.getFile(i);
				// Only directory entries are collected; plain files in the folder are ignored.
				if (fi.mIsDirectory)
					sboFolders.add(fi.mFullFileName);
			}
			return sboFolders.toArray(new string[sboFolders.size()]);
		}

		#region Nested Classes

		public class MapDeleterUiCommandListener : javax.microedition.lcdui.CommandListener
		{
			public MapDeleterUiCommandListener(MapDeleterUi enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private MapDeleterUi enclosingInstance;
			public virtual void  commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
			{
				// Any command other than YES counts as a cancel and still runs finished, so
				// callers are notified either way.
				if (c == pelvabex.gui.AlertBox.YES) {
					enclosingInstance.deleteMapAsync();
				}
				else {
					if (enclosingInstance.finished != null)
						enclosingInstance.finished.run();
				}
			}
		}

		public class MapDeleterUiUITask : shared.valderen.util.UITask
		{
			public MapDeleterUiUITask(System.Object localLock, MapDeleterUi enclosingInstance)
			{
				InitBlock(localLock, enclosingInstance);
			}
			public MapDeleterUiUITask(bool p0, System.Object localLock, MapDeleterUi enclosingInstance) : base(p0)
			{
				InitBlock(localLock, enclosingInstance);
			}
			private void  InitBlock(System.Object localLock, MapDeleterUi enclosingInstance)
			{
				this.localLock = localLock;
				this.enclosingInstance = enclosingInstance;
			}
			private System.Object localLock;
			private MapDeleterUi enclosingInstance;
			public override void  init()
			{
				enclosingInstance.beforeDeleteMap(enclosingInstance.map);
				lock (localLock) {
					enclosingInstance.deleteMap(enclosingInstance.map, enclosingInstance.createProgressListener());
				}
				enclosingInstance.afterDeleteMap(enclosingInstance.map);
			}
			public override void  show()
			{
				// A non-null mErr means the task recorded an error, and success for
				// afterDeleteMapUi is simply whether mErr is null.
				if (mErr != null) {
					shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0034, mErr);
				}
				enclosingInstance.afterDeleteMapUi(mErr == null);
			}
		}

		#endregion
	}
}
