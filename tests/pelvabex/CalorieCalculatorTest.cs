using NUnit.Framework;
using shared.valderen.calories.calc;
using shared.valderen.calories.config;
using shared.valderen.location;

namespace tests.pelvabex
{
	/// <summary>
	/// The calorie calculators that TrackStatistic.getTrackCalories feeds with the points of a track.
	/// </summary>
	public class CalorieCalculatorTest
	{
		private static CalorieCalculatorConfiguration config()
		{
			CalorieCalculatorConfiguration c = new CalorieCalculatorConfiguration();
			c.mWeight = 80;
			return c;
		}

		[Test]
		public void partTrackTimeCountsWholeHours()
		{
			// 61 min 30 s between two points.
			Assert.That(new Hiking(config()).getPartTrackTime(0, 61 * 60000L + 30000), Is.EqualTo(61.5).Within(1e-9));
		}

		[Test]
		public void cyclingClimbCountsRollingAndDragPerSecond()
		{
			Cycling cycling = new Cycling(config(), false);
			cycling.mSpeedMetersPerSecond = 5;
			cycling.mCurrentCalories = 0;
			// One minute at 5 m/s, 1 m up: 785 J of climb plus 47.3 W of rolling and drag for 60 s.
			cycling.calcCalory(1.0, 1.0);
			Assert.That(cycling.mCurrentCalories, Is.EqualTo(3.76).Within(0.01));
		}

		[Test]
		public void hikingKeepsFractionalMetres()
		{
			Hiking hiking = new Hiking(config());
			// 21 points 1.5 m apart along a meridian, one a second: 30 m.
			for (int i = 0; i <= 20; i++)
			{
				hiking.updateCalories(1000L * (i + 1), new Coordinate(48.0 + i * 1.5 / 111195.0, 11.0, 500f));
			}
			Assert.That(hiking.totalDistance, Is.InRange(29, 30));
		}
	}
}
