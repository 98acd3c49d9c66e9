/*
 * Holds callbacks until run or addTrigger has been called as many times as the constructor asked,
 * then runs each held callback once. A callback added after that point runs at once. Callbacks are
 * handed off outside mLock: to GuiMaster.callSerially when no ExecutorId is given, and to
 * Executor.exec otherwise. reset drops held callbacks and starts the count again.
 */
namespace pelvabex.util {
	//Usage: MultiInputTrigger trigger = new MultiInputTrigger( 2 );
	//         trigger.addCallback( myRunnable, null );
	//         trigger.run();
	//         trigger.run(); // the runnable is executed
	
	using java.lang;
using valderen.util;
	
	public class MultiInputTrigger : java.lang.ObjectJava, java.lang.Runnable {
		public object mLock;
		public int mCount;
		public int mExpectedCount;
		public bool mTriggered;
		public static ExecutorId UI_THREAD;
		public VectorNS<RunnableAndExecutorId> mRunnablesToExecute;

  private void initMembers() {
    mLock = new object();
    mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>();
  }

  public MultiInputTrigger( int requiredTriggers ) {
  	initMembers();
    mExpectedCount = requiredTriggers;
  }

			public virtual void  reset() {
				lock( mLock ) {
					mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>();
					mTriggered = false;
					mCount = 0; } }

			/// <summary>
			/// Reads mTriggered under the lock, then either queues the callback or runs it right
			/// away after the lock is released.
			/// </summary>
			public virtual void addCallback( java.lang.Runnable runnable, ExecutorId executorId ) {
				bool triggered = false;
				RunnableAndExecutorId runnableAndId = new RunnableAndExecutorId( runnable, executorId );
				lock( mLock ) {
					triggered = mTriggered;
					if( ! triggered ) {
						mRunnablesToExecute.add( runnableAndId ); } }
				if( triggered ) {
					executeRunnable( runnableAndId ); } }

			public virtual void  run() {
				addTrigger();
			}


			/// <summary>
			/// Under the lock, the list is swapped for an empty one; it is run after the lock is
			/// released. Each held callback therefore runs once, and without mLock held. Triggers
			/// past the required count find the new list empty. With a required count of 0 or less,
			/// the first trigger fires.
			/// </summary>
			public virtual void  addTrigger() {
				VectorNS<RunnableAndExecutorId> tmp = null;
				bool hasTriggered;

				lock( mLock ) {
					mCount++;
					hasTriggered = mCount >= mExpectedCount ;
					if( hasTriggered ) {
						mTriggered = true;
						tmp = mRunnablesToExecute;
						mRunnablesToExecute = new VectorNS<RunnableAndExecutorId>(); } }
				if( tmp != null ) {
					foreach( RunnableAndExecutorId runnable in tmp ) {
						executeRunnable( runnable ); } } }

			public virtual void executeRunnable( RunnableAndExecutorId runnable ) {
				if( runnable.mExecutorId == null ) {
                    pelvabex.gui.GuiMaster.callSerially( runnable.mRunnable );
				} else {
					Executor.exec( runnable.mRunnable, runnable.mExecutorId ); } }
		
		
		public class RunnableAndExecutorId : java.lang.ObjectJava {
			public Runnable mRunnable;
			public ExecutorId mExecutorId;
			public RunnableAndExecutorId( java.lang.Runnable runnable, ExecutorId executorId ) {
				mRunnable = runnable;
				mExecutorId = executorId; } }
	}

}
