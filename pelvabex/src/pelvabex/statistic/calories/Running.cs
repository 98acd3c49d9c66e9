/*
 * Estimates running calories from a stream of timestamped positions. Each updateCalories call adds
 * the whole meters of horizontal distance from the previous point to a running total and feeds the
 * pair (total distance, altitude) into a sliding regression. Once more than neededEntrys points
 * have arrived, the regression's getB value is used as the grade for the latest segment. That
 * grade, in percent, picks a linear formula scaled by weight, fitness factor and distance in
 * kilometers.
 */
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.filter;



namespace pelvabex.statistic.calories
{
	public class Running : CalorieCalculator, shared.valderen.track.ICalorieCalculator
	{
		public double mCurrentCalories;

		/** sliding window length */
		public const int WindowLength = 10;

		/** ensure that the sliding window contains these elements e.g. 10 values */
		public int neededEntrys;
		/** current length of the sliding window */
		public int entrys;

		/** for the current width of the sliding window we save the total distance */
		public int totalDistance;

		/** fractional meters not yet counted in totalDistance */
		private double distanceRemainder;

		public Coordinate prevPoint;
		public long prevTimestamp;
		public SlidingLinearRegression slidingRegression;



		/**
     * Initialize the member variables.
     */
		private void initMembers() {
			// Segment calories are added onto this starting value of -1.
			mCurrentCalories = -1;

			neededEntrys = WindowLength;

			totalDistance = 0;
			distanceRemainder = 0;

			prevPoint = null;
			prevTimestamp = 0;
			slidingRegression = new SlidingLinearRegression(WindowLength);
		}
		
		public Running(CalorieCalculatorConfiguration config) : base(config) {
			initMembers();
		}

		public virtual int getCurrentCalories()
        {
        	if (isValid()) {
				return (int) this.mCurrentCalories;
			}
		
        	return -1;
       }

      public virtual bool isValid()
      {
          // The comparison is strict, so with WindowLength 10 the eleventh point is the first that
          // counts as valid.
          if(entrys > neededEntrys)
              return true;

          return false;
      }

      public virtual void updateCalories(long timestamp, Coordinate pos)
      {
          int distance = 0;

          entrys++;

          if(null != prevPoint)
          {
              // Fractions of a meter carry over, so no distance is lost to truncation: segments of
              // 3.7 and 3.6 give 3 and then 4, with 0.3 left over.
              double exactDistance = pos.distanceWithoutAltitude(prevPoint) + distanceRemainder;
              distance = (int) exactDistance;
              distanceRemainder = exactDistance - distance;
              totalDistance += distance;
          }

          // Altitude is truncated to whole meters before it enters the regression.
          slidingRegression.add(totalDistance, (int)pos.getAltitude());

          if(isValid())
          {
              calcCalorie(distance, slidingRegression.getB(), getPartTrackTime(prevTimestamp, timestamp));
          }

          prevPoint = pos;
          prevTimestamp = timestamp;

      }

      public virtual void calcCalorie(int distance, double grade, double time) 
      {
          float fitnessFactor = getFitnessFactor(base.mConfig.mFitness);
          // Converts the fraction to percent, so 0.05 becomes 5.
          grade = 100 * grade;

          mCurrentCalories += calorieRunning(grade, base.mConfig.mWeight, fitnessFactor, distance);

      }

      /// <summary>
      /// Where ranges share a bound (-15, -10, 0, 10), the earlier branch wins. A grade outside -20
      /// to 15 returns 0. For example, grade 5, weight 70, factor 1.0 and distance 10 give ((0.25 +
      /// 0.95) * 70 + 0.84) * 10 / 1000 = 0.8484.
      /// </summary>
      public virtual double calorieRunning(double grade, int weight, float fitnessfactor , int distance)
      {
          double calories = 0;
          if (-20 <= grade && grade <= -15) {
              calories = ((-0.01 * grade + 0.5) * weight + 0.84) * fitnessfactor * distance / 1000.0;
          }  else if (-15 <= grade && grade <= -10) {
              calories = (float) (((-0.02 * grade + 0.35) * weight + 0.84) * fitnessfactor * distance / 1000.0);
          } else if (-10 <= grade && grade <= 0) {
              calories = (float) (((0.04 * grade + 0.95) * weight + 0.84) * fitnessfactor * distance / 1000.0);
          } else if (0 <= grade && grade <= 10) {
              calories = (float) (((0.05 * grade + 0.95) * weight + 0.84) * fitnessfactor * distance / 1000.0);
          } else if (10 <= grade && grade <= 15) {
              calories = (float) (((0.07 * grade + 0.75) * weight + 0.84) * fitnessfactor * distance / 1000.0);
          }

          return (calories);
      }

		/// <summary>
		/// Any fitness value other than 0 to 2 returns -1.0, which makes the calories calculated
		/// with it negative.
		/// </summary>
		public virtual float getFitnessFactor(int fitness) {
			switch (fitness) {
				case 0:
					return 1.0f; // anfªnger
				case 1:
					return 1.04f; // fortgeschritten
				case 2:
					return 1.08f; // HochleistungsFitness
				default:
					return -1.0f;
			}
		}
    }
}
