/*
 * Estimates the calories burned while walking from timestamped positions passed to updateCalories.
 * It tracks distance, the altitude regression and a periodic speed in the same way as the cycling
 * calculator. Once more than ten points have arrived, each call passes the regression slope as the
 * grade and the segment time in minutes to calcCalory. calcCalory turns the speed into a MET value
 * and scales it by weight and a gender-dependent factor.
 */
using shared.valderen.track;
using shared.valderen.filter;
using shared.valderen.location;
using java.lang;

namespace pelvabex.statistic.calories
{
	public class Hiking : CalorieCalculator, ICalorieCalculator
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

        public Hiking(CalorieCalculatorConfiguration config)
			: base(config)
		{
			initMembers();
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
			entrys++;

			if (prevPoint != null)
			{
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

			if (isValid())
			{
				// The slope is passed directly as the grade, so a rise of 5 m over 100 m arrives
				// as 0.05.
				calcCalory(slidingRegression.getB(), getPartTrackTime(prevTimestamp, timestamp));
			}

			prevPoint = pos;
			prevTimestamp = timestamp;
		}

		/// <param name="grade">steigung resultat aus sliding regression</param>
		/// <param name="partTrackTime">tracktime in minutes</param>
		public virtual void calcCalory(double grade, double partTrackTime)
		{
			// m/Sec => m/minute
			double speed = mSpeedMetersPerSecond * 60;

			// While the speed is zero or negative, for example when standing still, nothing is
			// added.
			if (speed > 0)
			{
				mCurrentCalories += caloryWalking(mConfig.mGender, partTrackTime, mConfig.mWeight, speed, grade);
			}
		}

		/// <summary>
		/// Calories burned while walking.
		/// </summary>
		/// <param name="gender"></param>
		/// <param name="parttrackTime"></param>
		/// <param name="weight"></param>
		/// <param name="speed"></param>
		/// <param name="grade"></param>
		/// <returns></returns>
		public virtual double caloryWalking(int gender, double parttrackTime, int weight, double speed, double grade)
		{
			switch (gender)
			{
				case CalorieCalculatorConfiguration.GenderMan:
					{
						// For example, 1 minute at 70 kg with a MET of 4 gives 1 × 4 × 3.5 × 70 /
						// 200 = 4.9 kcal. Women use 3.15, which is 10% less. Any gender value
						// other than the two constants yields 0.
						return parttrackTime * (getMET(speed, grade) * 3.5 * weight) / 200;
					}
				case CalorieCalculatorConfiguration.GenderWoman:
					{
						return parttrackTime * (getMET(speed, grade) * 3.15 * weight) / 200;
					}
			}
			return 0;
		}

		/// <summary>
		/// Calculates MET for walking. MET = Metabolic Equivalent of Task, kcals/hour*body mass (kg)
		/// 
		/// </summary>
		/// <param name="speed"></param>
		/// <param name="grade"></param>
		/// <returns></returns>
		public virtual double getMET(double speed, double grade)
		{
			// Speed is in metres per minute. On flat ground, 80 m/min gives 0.175 × 80 / 3.5 = 4
			// MET; a grade of 0.05 adds 0.9 × 80 × 0.05 = 3.6, giving about 5.03. abs turns a
			// negative result on a steep descent into a positive MET.
			return MathJava.abs((0.1750 * speed + 0.9 * speed * grade) / 3.5);
		}
    }
}
