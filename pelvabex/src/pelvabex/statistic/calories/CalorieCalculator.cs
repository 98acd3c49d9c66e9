using shared.valderen.track;
using shared.valderen.filter;
using shared.valderen.location;
using java.lang;

namespace pelvabex.statistic.calories
{
	/// <summary>
	/// Base class for sport-specific calorie calculators. The config is stored by reference, so
	/// later changes to it take effect.
	/// </summary>
	public abstract class CalorieCalculator : ObjectJava
    {
		public CalorieCalculatorConfiguration mConfig;

        protected CalorieCalculator(CalorieCalculatorConfiguration config)
			: base()
		{
			mConfig = config;
		}

		public virtual double getPartTrackTime(long timeStampStartPoint, long timeStampEndPoint)
		{
			// Returns the minutes between two millisecond timestamps, with seconds as a fraction:
			// 95000 ms gives 1 + 35/60 ≈ 1.583. The whole minutes do not wrap at 60, so a gap of
			// 61 minutes gives 61.
			long cTime = (timeStampEndPoint - timeStampStartPoint);

			long someSeconds = cTime / 1000;
			long seconds = someSeconds % 60;

			// 60000 = ms pro Minute
			double dminutes = (cTime/ (1000L * 60L));

			return dminutes + (seconds / 60.0);
		}
    }
}
