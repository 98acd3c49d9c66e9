/*
 * Runs subclass work in runProtected, either on its own named Thread or through Executor, with
 * error reporting around it. On an exception, run records the message, hands itself to
 * GuiMaster.callSerially and calls doError. doFinally runs after that attempt whether or not it
 * failed. A later run while the error flag is set only logs the stored error text.
 */
using System;
using shared;
using shared.valderen.util;

namespace pelvabex.util
{
	public class ThreadLight : java.lang.ObjectJava, java.lang.Runnable
	{
		public java.lang.Thread mThread;
		public string mErrorInfo;
		public bool mHasErr;
		public java.lang.Runnable mThis;
		
		private void  initMembers()
		{
			mErrorInfo = "";
			mThis = this;
		}
		
		public ThreadLight():this(false)
		{
		}
		
		public ThreadLight(bool do_not_use_executer):this(null,do_not_use_executer)
		{
		}
		
		public ThreadLight(string error_info):this(error_info,false)
		{
		}

		public ThreadLight(string error_info, bool do_not_use_executer)
		{
			initMembers();
			mErrorInfo = error_info;
			// Without a dedicated thread, start goes through Executor, and isAlive and join throw.
			if (do_not_use_executer) {
				mThread = new java.lang.Thread(this, "ThreadLight:" + error_info);
			}
		}
		
		public virtual void  start()
		{
			// Resetting the flag lets a restarted instance run its work again instead of only
			// logging.
			mHasErr = false;
			if (mThread == null) {
				Executor.exec(this);
			} else {
				mThread.start();
			}
		}
		
		public virtual bool isAlive()
		{
			if (mThread == null) {
				throw new java.lang.RuntimeException("ThreadLight is started with executor! isAlive is not supported!");
			} else {
				return mThread.isAlive();
			}
		}
		
		public virtual void join()
		{
			if (mThread == null) {
				throw new java.lang.RuntimeException("ThreadLight is started with executor! join is not supported!");
			} else {
				mThread.join();
			}
		}
		
		public virtual void run()
		{
			// This branch serves the call queued through callSerially after a failure.
			if (mHasErr) {
				Log.logError(mErrorInfo);
			} else {
				try {
					runProtected();
				} catch (Exception e) {
					Log.logErrorNoUi("ThreadLight run '" + mErrorInfo + "' " + e.getMessage(), e);
					mHasErr = true;
					// When there is no error text and the exception string contains ".Exception",
					// only the exception message is kept. Otherwise the full exception text is
					// appended after ": ".
					if ((mErrorInfo == null || mErrorInfo == "") && e.ToString().indexOf(".Exception") != -1) {
						mErrorInfo = e.getMessage();
					} else {
						mErrorInfo = mErrorInfo + ": " + e.ToString();
					}
					pelvabex.gui.GuiMaster.callSerially(this);
					doError();
				} finally {
					doFinally();
				}
			}
		}
		
		public virtual void  runProtected()
		{
		}
		
		public virtual void  doFinally()
		{
		}
		
		public virtual void  doError()
		{
		}
	}
}
