using NUnit.Framework;
using pelvabex.statistic.filter;
using pelvabex.statistic.helper;
using SystemJava = System.SystemJava;

namespace tests.pelvabex
{
	/// <summary>
	/// The statistic filters that drop implausible GPS steps before they reach the values.
	/// </summary>
	public class StatisticFilterTest
	{
		private class UnknownMovement : IMovementType
		{
			public int getMovementType()
			{
				return 0;
			}
		}

		/// <summary>
		/// With an unknown movement type the walking criterion (4) is scaled by each call's gap
		/// (3 s gives 12) and not by all the gaps before it, so a 1000 m jump after five quiet
		/// 10 m steps is still rejected.
		/// </summary>
		[Test]
		public void distanceCriterionIsScaledAfreshOnEachLongGap()
		{
			StatisticFilterDistance filter = new StatisticFilterDistance();
			filter.mMovementTypeInst = new UnknownMovement();
			Assert.IsFalse(filter.checkIntValue(10));
			for (int i = 0; i < 5; i++)
			{
				filter.mOldTime = SystemJava.currentTimeMillis() - 3000;
				Assert.IsFalse(filter.checkIntValue(10));
			}
			filter.mOldTime = SystemJava.currentTimeMillis() - 3000;
			Assert.IsTrue(filter.checkIntValue(1000));
		}
	}
}
