/*
 * Estimates the calories burned while cycling from timestamped positions passed to updateCalories.
 * Each call adds the whole metres travelled to a running total and feeds distance and altitude to
 * a sliding regression, whose slope serves as the climb per metre. An average speed is refreshed
 * every tenth call. Once more than ten points have arrived, each segment's time, height gain and
 * speed go to calcCalory, which adds to mCurrentCalories.
 */
using shared.valderen.track;
using shared.valderen.filter;
using shared.valderen.location;
using java.lang;

namespace pelvabex.statistic.calories
{
	public class Cycling : CalorieCalculator, ICalorieCalculator
    {
		public double mCurrentCalories;
		public const int WindowLength = 10;
		public int neededEntrys;
		public int entrys;

		public double mSpeedMetersPerSecond;

		public int totalDistance;
		public Coordinate prevPoint;
		private double distanceRemainder;
		public long prevTimestamp;

		public SlidingLinearRegression slidingRegression;

		public long lastSpeedCalcTimeStamp;
		public double lastSpeedCalcDistance;
		public const int SpeedUpdateWindowLength = 10;

		public static bool MountainBiking = true;
		public static bool StreetBiking = false;

		public bool mMountainBike;

		void initMembers()
		{
			mCurrentCalories = -1;
			neededEntrys = 10;
			totalDistance = 0;
			prevPoint = null;
			distanceRemainder = 0;
			prevTimestamp = 0;
			slidingRegression = new SlidingLinearRegression(WindowLength);
		}

        public Cycling(CalorieCalculatorConfiguration config, bool mountainBike)
			: base(config)
		{
			initMembers();
			mMountainBike = mountainBike;
		}


		public virtual int getCurrentCalories()
		{
			if (isValid())
			{
				return (int)mCurrentCalories;
			}
			else
			{
				return -1;
			}
		}

		public virtual bool isValid()
		{
			// This needs at least eleven calls to updateCalories: with neededEntrys = 10, the
			// eleventh call makes entrys 11 and the check becomes true.
			if (entrys > neededEntrys)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public virtual void updateCalories(long timestamp, Coordinate pos)
		{
			int d = 0;
			double highDiff = 0;

			entrys++;

			if (prevPoint != null)
			{
				// The fraction of a metre left over from earlier segments is carried forward, so
				// truncating to int loses no distance overall. For 3.7 m, d = 3 and 0.7 is kept; a
				// following 2.6 m becomes 3.3, so d = 3 and 0.3 is kept.
				double exactDistance = pos.distanceWithoutAltitude(prevPoint) + distanceRemainder;
				d = (int)exactDistance;
				distanceRemainder = exactDistance - d;
				totalDistance += d;
			}

			slidingRegression.add(totalDistance, (int)pos.getAltitude());

			if (lastSpeedCalcTimeStamp == 0 || entrys % SpeedUpdateWindowLength == 0)
			{
				if (lastSpeedCalcTimeStamp > 0)
				{
					// The millisecond gap is divided as a long before it becomes a double, so 9500
					// ms counts as 9 s. A gap under one second gives 0, and the previous speed is
					// kept.
					double estimatedDurationSeconds = (timestamp - lastSpeedCalcTimeStamp) / 1000;
					double estimatedSpeed = totalDistance - lastSpeedCalcDistance;

					if (estimatedDurationSeconds > 0)
					{
						mSpeedMetersPerSecond = estimatedSpeed / estimatedDurationSeconds;
					}
				}
				lastSpeedCalcTimeStamp = timestamp;
				lastSpeedCalcDistance = totalDistance;
			}

			// d sollte nur in meter sein
			if (isValid())
			{
				// The regression slope is climb per metre over the recent window, so multiplying
				// it by this segment's whole metres gives the estimated height gain. For example,
				// a slope of 0.05 over 20 m gives 1 m.
				highDiff = d * slidingRegression.getB();
				calcCalory(getPartTrackTime(prevTimestamp, timestamp), highDiff);
			}

			prevPoint = pos;
			prevTimestamp = timestamp;
		}

		/// <param name="time">tracktime in minutes</param>
		/// <param name="highDiff">Höhendifferenz in meter</param>
		public virtual void calcCalory(double time, double highDiff)
		{
			double verlustRaederPower = 0;
			double luftPower = 0;
			double mountainBikeFaktor = 0;

			// A positive climb over a nonzero time uses the power model. Descents, flat segments
			// and zero time add 3 kcal per minute instead.
			if (highDiff > 0 && time != 0)
			{
				double speedMs = mSpeedMetersPerSecond;
				// watt
				double powerPotential = mConfig.mWeight * 9.81 * highDiff / time;

				if (mMountainBike)
				{
					// Power Luftwiederstand
					luftPower = 0.2982375 * speedMs * speedMs * speedMs;
					// Mountainbikefaktor
					mountainBikeFaktor = 0.0092 * mConfig.mWeight * 9.81;
				}
				else
				{
					// Power Luftwiederstand
					luftPower = 0.18978750 * speedMs * speedMs * speedMs;
					// Rollfaktor
					mountainBikeFaktor = 0.0060 * mConfig.mWeight * 9.81;

				}
				verlustRaederPower = speedMs * mountainBikeFaktor;

				// Work is power times time, divided by 4186.8 (J per kcal) and by 0.23
				// (efficiency). Time is in minutes, so the loss powers in watts are scaled by 60
				// seconds per minute.
				double tmpCalory = MathJava.abs((powerPotential * time + (verlustRaederPower + luftPower) * time * 60) / 4186.8 / 0.23);

				mCurrentCalories += tmpCalory;
			}
			else
			{
				mCurrentCalories += time * 3;
			}
		}
	}
}
