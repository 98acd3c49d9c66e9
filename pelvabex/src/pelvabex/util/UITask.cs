/*
 * Runs a task in three steps, create, init and show, with each call to run doing the next step.
 * After init, the task schedules its own show step on the GUI thread through
 * GuiMaster.callSerially, unless manual stepping is on and init succeeded. In that case manualNext
 * dispatches the next step.
 */
using System;
using Thread = java.lang.Thread;
namespace pelvabex.util {
	/// Die UITask.
	/// 
	/// Dise UITask bietet neben dem Auto-Trigger auch eine manuelle Versendung des
	/// nächosten Tasks. Dazu ist <code>manualNext</code> <b>zwingen</b> zu implementieren.
	
	public abstract class UITask : java.lang.ObjectJava, java.lang.Runnable {
		
		public bool mManualNext;
		public System.Exception mErr;
		
		/// <summary>
		/// mRunState counts completed steps. run increments it before acting, and reset returns it
		/// to 0 after show.
		/// </summary>
		public const int RunStateNotStartet = 0;
		public const int RunStateCreate = 1;
		public const int RunStateInit = 2;
		public const int RunStateShow = 3;
		public int mRunState;
		
		public UITask() {
			initMembers();
		}
		
		public UITask(bool manualNext) {
			initMembers();
			this.mManualNext = manualNext;
		}
		
		/// <summary>
		/// Dispatches the step that follows the current state: after create, init runs through
		/// Executor, and after init, show runs on the GUI thread.
		/// </summary>
		public virtual void manualNext() {
			switch (mRunState) {
				case RunStateNotStartet:
					break;
				
				case RunStateCreate:
					Executor.exec(this, mExecutorId);
					break;
				
				case RunStateInit:
					pelvabex.gui.GuiMaster.callSerially(this);
					break;
				
				case RunStateShow:
					break;
				
				default:
					break;
				
			}
		}
		
		
		public static bool ManualNext = true;
		
		public ExecutorId mExecutorId;
		
		private void  initMembers() {
			mExecutorId = ExecutorId.Default;
		}
		
		/// <summary>
		/// Remembers which executor runs the task, so manualNext can reuse it, and performs one
		/// step synchronously.
		/// </summary>
		public virtual bool shouldExecute(ExecutorId executorId) {
			this.mExecutorId = executorId;
			run();
			return true;
		}
		
		public virtual void create() {
			
		}
		public virtual void init() {
		}
		public virtual void show() {
		}
		public virtual void  reset() {
			mRunState = 0;
			mErr = null;
		}
		
		public virtual void run() {
			mRunState++;
			switch (mRunState) {
				case RunStateCreate:
					create();
					break;
				
				// An init error is stored in mErr and still leads to show, which can report it.
				case RunStateInit:
					try {
						init();
					} catch (System.Exception e) {
						this.mErr = e;
					}
					// allright, wenn die show methode im readerthread laufen soll oder wir in der naechsten
					// instanz weitere daten einlesen duerfen...
					if (!mManualNext || mErr != null)
						pelvabex.gui.GuiMaster.callSerially(this);
					break;
				
				case RunStateShow:
					try {
						show();
						// Resetting after show lets the same task run its three steps again.
						reset();
					} catch (System.Exception e) {
						pelvabex.util.Log.logError("Aktion fehlgeschlagen!", e);
					}
					break;
				
				default:
					break;
				
			}
		}
	}
}
