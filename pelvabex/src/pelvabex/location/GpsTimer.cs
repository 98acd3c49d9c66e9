/*
 * A polled timer that restarts itself. start records the current time. Each checkTimer call that
 * finds the duration elapsed restarts the timer and calls timerFired. A start time of 0 marks the
 * timer as stopped.
 */
using System;
namespace pelvabex.location
{
	
	public abstract class GpsTimer : java.lang.ObjectJava
	{
		
		public static int DbgSpeedUpFactor = 1;
		
		public int mTimerDurationSeconds;
		
		public long mStartTime = 0;
		
		public System.String mName = null;
		
		public abstract void  timerFired();
		
		public GpsTimer(int durationSeconds)
		{
			setDuration(durationSeconds);
		}
		
		/// <summary>
		/// Despite the field name, the stored duration is in milliseconds. DbgSpeedUpFactor
		/// shortens it: 30 s with factor 10 gives 3000 ms.
		/// </summary>
		public virtual void  setDuration(int durationSeconds)
		{
			if (DbgSpeedUpFactor == 1)
			{
				mTimerDurationSeconds = durationSeconds * 1000;
			}
			else
			{
				mTimerDurationSeconds = durationSeconds * 1000 / DbgSpeedUpFactor;
			}
		}
		
		public virtual int getDurationMs()
		{
			return mTimerDurationSeconds;
		}
		
		public virtual void  setName(System.String name)
		{
			mName = name;
		}
		
		public virtual bool isRunning()
		{
			return (mStartTime != 0);
		}
		
		public virtual void  stop()
		{
			mStartTime = 0;
		}
		
		public virtual void  start()
		{
			mStartTime = System.SystemJava.currentTimeMillis();
		}
		
		public virtual bool checkTimer()
		{
			if (mStartTime != 0 && ((System.SystemJava.currentTimeMillis() - mStartTime)) >= mTimerDurationSeconds)
			{
				// Restarting before the callback measures the next period from this check, so a
				// late poll also delays later firings.
				start();
				timerFired();
				return true;
			}
			return false;
		}
		
		public override System.String ToString()
		{
			if (mName != null)
			{
				return mName;
			}
			return base.ToString();
		}
	}
}
