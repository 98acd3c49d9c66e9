/*
 * Chooses the calculator for a configuration's sport type. Hiking and running get their own
 * classes, while mountain biking and street cycling share Cycling and differ only by a flag. A
 * null configuration or an unknown sport type returns null, so callers must check the result.
 */
using shared.valderen.track;
using shared.valderen.location;
using java.lang;

namespace pelvabex.statistic.calories
{
	public class CalorieCalculatorFactory : ObjectJava
	{
		public static ICalorieCalculator makeCaloryCalculator(CalorieCalculatorConfiguration config)
		{
			if (config == null)
			{
				return null;
			}

			switch (config.mSportType)
			{
				case CalorieCalculatorConfiguration.SportHiking:
					return new Hiking(config);
				case CalorieCalculatorConfiguration.SportRunning:
					return new Running(config);
				case CalorieCalculatorConfiguration.SportMountainBiking:
					return new Cycling(config, Cycling.MountainBiking);
				case CalorieCalculatorConfiguration.SportCycling:
					return new Cycling(config, Cycling.StreetBiking);
				default:
					return null;
			}
		}
	}
}
