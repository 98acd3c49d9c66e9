/*
 * Holds callbacks until addTrigger has been called the required number of times, then hands each
 * to its execute action; callbacks added afterwards run at once. mLock guards the count, the flag
 * and the queue, and dispatch happens outside the lock.
 */
using java.lang;
using javax.microedition.lcdui;
using Executor = pelvabex.util.Executor;
using ExecutorId = pelvabex.util.ExecutorId;

namespace shared.valderen.util
{
	public class MultiInputTrigger : ObjectJava, Runnable {
		public object mLock;
		public int mCount;
		public int mExpectedCount;
		public bool mTriggered;

		public static ExecutorId UI_THREAD;

		public class RunnableAndExecutorId : ObjectJava {
			public Runnable mRunnable;
			public IAction1<Runnable> mExecuteAction;
			
			public RunnableAndExecutorId(Runnable runnable, IAction1<Runnable> executeAction) {
				mRunnable = runnable;
				mExecuteAction = executeAction;
				ObjectCheck.requireNonNull(mExecuteAction, "this.mExecuteAction must not be null!");
			}
		}

		public VectorNS<RunnableAndExecutorId> mRunnablesToExecute;

		private void initMembers() {
	  	mLock = new object();
			mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>();
		}
		
		public MultiInputTrigger(int requiredTriggers) {
			initMembers();
			mExpectedCount = requiredTriggers;
		}

		/// <summary>
		/// Swaps in a new queue rather than clearing it, so a list already taken by addTrigger is
		/// not emptied while it is dispatched.
		/// </summary>
		public virtual void reset() {
			lock (mLock) {
				mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>();
				
				mTriggered = false;
				mCount = 0;
			}
		}

		public virtual void addCallback(Runnable runnable, ExecutorId executorId) {
			addCallback(runnable, getExecuteAction(executorId));
		}

		public virtual void addCallback(Runnable runnable, IAction1<Runnable>
			executeAction)
		{
			bool done = false;
			RunnableAndExecutorId runnableAndExecutorId = new
				RunnableAndExecutorId(runnable, executeAction);
			// Whether to queue or run is decided under the lock, but the callback runs after the
			// lock is released.
			lock (mLock) {
				done = mTriggered;
				if (!done) {
					mRunnablesToExecute.add(runnableAndExecutorId);
				}
			}
			if (done) {
				executeRunnable(runnableAndExecutorId);
			}
		}

		/// <summary>
		/// Lets the trigger itself be passed on as a Runnable; each run counts as one trigger.
		/// </summary>
		public virtual void run() {
			addTrigger();
		}
		
		public virtual void addTrigger() {
			VectorNS<RunnableAndExecutorId> vec = null;
			lock (mLock) {
				mCount++;
				// Stays true for every later call, which then takes the fresh queue; a count of 0
				// still waits for the first call.
				if (mCount >= mExpectedCount) {
					mTriggered = true;
					// we must create a new Vector, so a later addCallback()
					// does not add to the one that is being executed
					vec = mRunnablesToExecute;
					mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>();
				}
			}
			if (vec != null) {
				foreach (RunnableAndExecutorId cur in vec) {
					executeRunnable(cur);
				}
			}
		}
		
		public virtual void executeRunnable(RunnableAndExecutorId runnable) {
			runnable.mExecuteAction.apply(runnable.mRunnable);
		}

		public virtual IAction1<Runnable> getExecuteAction(ExecutorId executorId)
		{
			return new ExecuteAction(executorId);
		}
		
		public class ExecuteAction : IAction1<Runnable> {
			private ExecutorId executorId;
			
			public ExecuteAction(ExecutorId executorId) {
				this.executorId = executorId;
			}
			
			/// <summary>
			/// A null executorId sends the command to the LCDUI display's serial queue; any other
			/// id goes to Executor.exec.
			/// </summary>
			public virtual void apply(Runnable command) {
				if (executorId == null) {
					Display.getDisplay(null).callSerially(command);
				} else {
					Executor.exec(command, executorId);
				}
			}
		}
	}
}
