/*
 * Throttles a callback. execute runs it on the first call, and again only after the interval has
 * passed or when the caller forces it.
 */
using java.lang;
namespace shared.valderen.mapobject.store
{
	public class ProgressReporter : ObjectJava
	{

		public int intervallSeconds;
		public long lastReportTime;
		
		public ProgressReporter(int intervallSeconds)
		{
			this.intervallSeconds = intervallSeconds;
		}

		public virtual void execute(java.lang.Runnable runnable, bool always)
		{
			long currentTimeMillis = System.SystemJava.currentTimeMillis();
			int delta = (int) ((currentTimeMillis - lastReportTime) / 1000);
			// delta is counted in whole seconds, so an interval of 5 needs 6 elapsed seconds. The
			// timestamp is taken after the run, so the run's own duration does not count toward
			// the next interval.
			if ((delta > intervallSeconds || lastReportTime == 0) || always)
			{
				runnable.run();
				lastReportTime = System.SystemJava.currentTimeMillis();
			}
		}
	}
}
