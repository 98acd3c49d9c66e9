/*
 * Passes each progress report on to a target on a chosen executor: the display's serial queue for
 * ExecutorId.UI, and pelvabex.util.Executor for any other ID.
 */
namespace pelvabex.plugins.FileSync.progress {
	using Executor = pelvabex.util.Executor;
	using ExecutorId = pelvabex.util.ExecutorId;
	using ObjectCheck = shared.valderen.util.ObjectCheck;
	using Display = javax.microedition.lcdui.Display;
	public class FileSyncProgressHandlerForwarder : java.lang.ObjectJava, IFileSyncProgressHandler {
		public ExecutorId executorId;
		public IFileSyncProgressHandler target;
		public FileSyncProgressHandlerForwarder(IFileSyncProgressHandler target, ExecutorId executorId) {
			ObjectCheck.requireNonNull(target, "target must not be null!");
			this.target = target;
			this.executorId = executorId;
		}
		public virtual void progressCurrentItem(FileSyncProgressInfo progressInfo) {
			execute(
				new AnonymousRunnable1(progressInfo, this)
			);
		}
		public class AnonymousRunnable1 : java.lang.Runnable {
			private FileSyncProgressInfo progressInfo;
			private FileSyncProgressHandlerForwarder thisFinalRef1;
			public AnonymousRunnable1(FileSyncProgressInfo progressInfo, FileSyncProgressHandlerForwarder thisFinalRef1) {
				this.progressInfo = progressInfo;
				this.thisFinalRef1 = thisFinalRef1;
			}
			/// <summary>
			/// The report is captured when it arrives, but target is read only when the runnable
			/// runs.
			/// </summary>
			public virtual void run() {
				thisFinalRef1.target.progressCurrentItem(progressInfo);
			}
		}
		public virtual void execute(java.lang.Runnable runnable) {
			if (executorId == ExecutorId.UI) {
				// For UI, callSerially queues the work to run in order with other display events.
				Display.getDisplay(null).callSerially(runnable);
			} else {
				Executor.exec(runnable, executorId);
			}
		}
	}
}
