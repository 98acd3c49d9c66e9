/*
 * Moves command handling off the calling thread. commandAction records the command and displayable
 * and hands the adapter to Executor.exec. run then passes the adapter itself on to
 * commandActionAsync.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.gui
{
	public class CommandListenerAsyncAdapter : java.lang.ObjectJava, CommandListener, java.lang.Runnable
	{
		public CommandListenerAsync mCommandListener;
		public Command mCommand;
		public Displayable mDisplayable;
		public string mInfo;
		public bool mInUse;

		private void initMembers()
		{
			mInUse = false;
		}
		
		public CommandListenerAsyncAdapter(CommandListenerAsync async)
		{
			initMembers();
			mCommandListener = async;
		}

		public virtual void setErrorInfo(string info)
		{
			mInfo = info;
		}

		internal CommandListenerAsyncAdapter(CommandListenerAsync async, Command c, Displayable displayable)
		{
			initMembers();
			mCommandListener = async;
			mCommand = c;
			mDisplayable = displayable;
		}
		
		public virtual void  run()
		{
			if (mCommandListener != null)
			{
				try
				{
					mCommandListener.commandActionAsync(this, mCommand, mDisplayable);
				}
				catch (System.Exception e)
				{
					Log.logError(mInfo == null ?
						"Fehler" :
						mInfo, e);
				}
				mInUse = false;
			}
		}
		
		public virtual void  commandAction(Command c, Displayable d)
		{
			// While one command is still running, further commands are ignored, not queued.
			if (mInUse)
				return ;
			mInUse = true;
			// Cleared for each command so the logged message comes only from setErrorInfo calls
			// made during this run.
			mInfo = null;
			mCommand = c;
			mDisplayable = d;
			Executor.exec(this);
		}
	}
}
