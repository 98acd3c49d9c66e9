using NUnit.Framework;
using pelvabex.util;

namespace tests.pelvabex
{
	/// <summary>
	/// ProgressRunnable shows its indicator only for jobs that outlast the delay, and hides it again.
	/// </summary>
	public class ProgressRunnableTest
	{
		/// <summary>
		/// Counts shows and hides; the first time read (by the timer's show) lets the job end on
		/// another thread, waiting for it at most 200 ms.
		/// </summary>
		private class Probe : ProgressRunnable
		{
			public int shown, hidden;
			public System.Threading.Thread finisher;

			public Probe() : base("t", null)
			{
				setMinShowTimeMs(0);
			}

			public override long getCurrentTime()
			{
				if (finisher == null)
				{
					finisher = new System.Threading.Thread(() => onAfterExecution());
					finisher.Start();
					finisher.Join(200);
				}
				return base.getCurrentTime();
			}

			public override void showProgress(string titleText)
			{
				shown++;
			}

			public override void hideProgress()
			{
				hidden++;
			}
		}

		[Test]
		public void jobEndingWhileTheTimerShowsTheIndicatorHidesIt()
		{
			Probe probe = new Probe();
			probe.showProgressInternal();
			probe.finisher.Join();
			Assert.AreEqual(1, probe.shown);
			Assert.AreEqual(1, probe.hidden);
		}
	}
}
