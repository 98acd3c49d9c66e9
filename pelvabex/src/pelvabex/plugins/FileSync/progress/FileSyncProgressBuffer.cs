/*
 * Buffers file-sync progress reports so that a dialog attached later can replay them, and keeps up
 * to three earlier runs as history. progressCurrentItem forwards each report to the target, if one
 * is set, and updates items according to the report's level. attachTarget and reset run their work
 * on the executor the caller names, where the target is set and everything is replayed, or where
 * the finished run is moved into history. A snapshot from createCloneNoTarget copies the item
 * list, date and change flag, but no target or history.
 */
namespace pelvabex.plugins.FileSync.progress {
	using ExecutorId = pelvabex.util.ExecutorId;
	using Runnable = java.lang.Runnable;
	using Date = java.util.Date;
	public class FileSyncProgressBuffer : java.lang.ObjectJava, IFileSyncProgressHandler {
		private void initMembers() {
			items = new shared.valderen.util.VectorNS<FileSyncProgressInfo>();
			this.history = new shared.valderen.util.VectorNS<FileSyncProgressBuffer>();
			date = new Date();
		}
		public FileSyncProgressBuffer() {
			initMembers();
		}
		public const int MAX_HISTORY_LEN = 3;
		public shared.valderen.util.VectorNS<FileSyncProgressInfo> items;
		public shared.valderen.util.VectorNS<FileSyncProgressBuffer> history;
		/// <summary>
		/// When true, the next level 0 or 1 report is appended; when false, it replaces the last
		/// item.
		/// </summary>
		public bool addNewEntry = false;
		public Date date;
		public IFileSyncProgressHandler target;
		/// <summary>
		/// Set by a level 7 report; a run without one is not stored in history.
		/// </summary>
		public bool hasChanges;
		public virtual void progressCurrentItem(FileSyncProgressInfo progressInfo) {
			int level = progressInfo.getLevel();
			if (target != null) {
				target.progressCurrentItem(progressInfo);
			}
			// Example: reports at levels 2, 0 "a", 0 "b", 5 "c", 1 "d" leave items b, c, d. Level
			// 2 sets addNewEntry, a is appended, b replaces a, c is appended and sets the flag
			// again, and d is added after c. Levels not listed here store nothing and clear the
			// flag.
			if (level == 7) {
				hasChanges = true;
				return;
			} else if (level == 5) {
				items.add(progressInfo);
				addNewEntry = true;
				return;
			} else if (level == 2) {
				addNewEntry = true;
				return;
			} else if (level == 3) {
				items.add(progressInfo);
				return;
			} else if (level == 0 || level == 1) {
				if (!addNewEntry) {
					// Removes whatever is last, which can be a level 3 entry that was just
					// appended.
					removeLast();
				}
				items.add(progressInfo);
			}
			addNewEntry = false;
		}
		public virtual void attachTarget(IFileSyncProgressHandler progressHandler, ExecutorId executorId) {
			pelvabex.util.Executor.exec(
				new AnonymousRunnable1(progressHandler, this, this)
			, executorId);
		}
		public class AnonymousRunnable1 : Runnable {
			private IFileSyncProgressHandler progressHandler;
			private FileSyncProgressBuffer thisFinalRef2;
			private FileSyncProgressBuffer thisFinalRef1;
			public AnonymousRunnable1(IFileSyncProgressHandler progressHandler, FileSyncProgressBuffer thisFinalRef2, FileSyncProgressBuffer thisFinalRef1) {
				this.progressHandler = progressHandler;
				this.thisFinalRef2 = thisFinalRef2;
				this.thisFinalRef1 = thisFinalRef1;
			}
			public virtual void run() {
				// Replay order is the current run without a header, then each history run from
				// oldest to newest, each followed by a level 6 entry carrying its time.
				thisFinalRef1.target = progressHandler;
				FileSyncProgressBuffer.addEntries(thisFinalRef2, progressHandler, false);
				for (int i = 0; i < thisFinalRef1.history.size(); i++) {
					FileSyncProgressBuffer.addEntries(thisFinalRef1.history.get(i), progressHandler, true);
				}
			}
		}
		public virtual void clearTarget() {
			target = null;
		}
		public virtual FileSyncProgressInfo getCurrent() {
			if (items.isEmpty()) {
				return null;
			}
			return items.get(items.size() - 1);
		}
		public virtual void removeLast() {
			if (items.isEmpty()) {
				return;
			}
			items.removeElementAt(items.size() - 1);
		}
		public virtual void reset(ExecutorId executorId) {
			pelvabex.util.Executor.exec(
				new AnonymousRunnable2(this)
			, executorId);
		}
		public class AnonymousRunnable2 : Runnable {
			private FileSyncProgressBuffer thisFinalRef;
			public AnonymousRunnable2(FileSyncProgressBuffer thisFinalRef) {
				this.thisFinalRef = thisFinalRef;
			}
			public virtual void run() {
				thisFinalRef.addHistory();
				// Items are cleared only after addHistory has copied them; in the reverse order
				// the run would be lost.
				thisFinalRef.items.clear();
				thisFinalRef.date = new Date();
				thisFinalRef.hasChanges = false;
			}
		}
		public virtual void addHistory() {
			// Runs that are empty or had no level 7 report are dropped instead of stored.
			if (items.isEmpty() || !hasChanges) {
				return;
			}
			history.add(createCloneNoTarget());
			// Once there are more than three snapshots, the oldest, at index 0, is removed.
			if (history.size() > MAX_HISTORY_LEN) {
				history.removeElementAt(0);
			}
		}
		public virtual FileSyncProgressBuffer createCloneNoTarget() {
			FileSyncProgressBuffer ret = new FileSyncProgressBuffer();
			ret.items.addAll(items);
			ret.date = date;
			ret.hasChanges = hasChanges;
			return ret;
		}
		public static void addEntries(FileSyncProgressBuffer dest, IFileSyncProgressHandler targetHandler, bool addHeader) {
			foreach (FileSyncProgressInfo fi in dest.items) {
				targetHandler.progressCurrentItem(fi);
			}
			if (addHeader) {
				// The header follows its items, and because the dialog inserts each entry at the
				// top, the header shows above them.
				targetHandler.progressCurrentItem(new FileSyncProgressInfo(6, shared.valderen.util.DateHelper.time2str(dest.date, ":"), true));
			}
		}
	}
}
