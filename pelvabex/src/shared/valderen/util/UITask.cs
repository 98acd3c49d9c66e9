using System;
using java.util;
using javax.microedition.lcdui;
using Executor = pelvabex.util.Executor;
using ExecutorId = pelvabex.util.ExecutorId;

namespace shared.valderen.util
{
	/**
	 * If a task should finish after show, this here can be used.<br>
	 * First the "create" method must be called in the main thread! Otherwise
	 * it could lead to errors (e.g. java.lang.IllegalArgumentException: index = 0 -
	 * inside swt). Thereafter the init() is called.
	 * The show() method is called in the UI-Thread.<br><br>
	 * The benefit is: Before the init method is finished the rest of the program
	 * can go on, but before the show-method will be called, the init method
	 * must be finished. The last call to this is the reset method
	 * @see IUiTask
	 */
	public abstract class UITask : java.lang.ObjectJava, IUiTask, java.lang.Runnable
	{

		public static bool ManualNext = true;

		public const int RunStateNotStartet = 0;
		public const int RunStateCreate = 1;
		public const int RunStateInit = 2;
		public const int RunStateShow = 3;

		/// <summary>
		/// This is false with the parameterless constructor, so show is queued right after init.
		/// When it is true, manualNext must advance the task.
		/// </summary>
		public bool mManualNext;
		public Exception mErr;
		public int mRunState;
		public ExecutorId mExecutorId;

		public UITask()
		{
			initMembers();
		}
		public UITask(bool manualNext)
		{
			initMembers();
			this.mManualNext = manualNext;
		}

		/**
		 * Go to the next run level. This method can be used if this task is started
		 * without a thread.<br><br>
		 */
		public virtual void manualNext()
		{
			// run() advances the state itself. After create this sends run to the executor, and
			// after init it queues show on the UI thread.
			switch (this.mRunState)
			{
				case RunStateNotStartet:
					return;
				case RunStateCreate:
					Executor.exec(this, mExecutorId);
					return;
				case RunStateInit: //init()
					Display.getDisplay(null).callSerially(this);
					return;
				case RunStateShow:
					return;
			}
		}

		/**
		 * Called in the mainthread if no other thread/executor is available!
		 */
		public virtual bool shouldExecute(ExecutorId executorId)
		{
			mExecutorId = executorId;
			// Runs every step reached on the calling thread, and the result is always true.
			run();
			return true; //<-always true!
		}

		/**
		 * Is called in the same thread as run.
		 */
		public virtual void create()
		{
		}

		public virtual void init()
		{
		}

		/**
		 * Is called inside the UI-Thread! Do only ui-operations here, otherwise
		 * it will block the UI.
		 */
		public virtual void show()
		{
		}

		public virtual void reset()
		{
			this.mRunState = RunStateNotStartet;
			this.mErr = null;
		}

		public virtual void run()
		{
			// Each call runs the next step: 1 is create, 2 is init and 3 is show. An exception
			// from create is not caught.
			this.mRunState++;
			switch (this.mRunState)
			{
				case RunStateNotStartet:
					//no case, because value will be set to RunStateCreate in run
					return;
				case RunStateCreate:
					create();
					return;
				case RunStateInit:
					try
					{
						init();
					}
					catch (Exception e)
					{
						e.printStackTrace();
						mErr = e;
					}
					// A failed init skips the manual wait so that show can report the error.
					if (!this.mManualNext || this.mErr != null)
					{
						runOnUiThread(this);
					}
					return;
				case RunStateShow: //show()
					try
					{
						show();
						// reset sets the state back to 0 so the task can run again.
						reset();
					}
					catch (Exception ex)
					{
						Log.logError("Aktion fehlgeschlagen!", ex);
					}
					return;
			}
		}

		/**
		 * Can be used (by an swt-app) to run the runnable in the UI-Thread.
		 */
		public virtual void runOnUiThread(java.lang.Runnable runnable)
		{
			Display.getDisplay(null).callSerially(runnable);
		}

		private void initMembers()
		{
			this.mExecutorId = ExecutorId.Default;
		}

	}

	/**
	 * If you have to start another task inside your init-method you can use a
	 * @see UITask2.
	 */
	public abstract class UITask2<TData> : UITask where TData : class
	{

		public TData data;

		public abstract TData init2();
		public abstract void show2(Exception e, TData data);

		public override void init()
		{
			// Clearing data first means a throwing init2 leaves it null, so show2 gets null
			// together with the error.
			data = default(TData);
			data = init2();
		}

		public override void show()
		{
			show2(mErr, data);
		}
	}
}
