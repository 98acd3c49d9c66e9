/*
 * Estimates running calories from timestamped positions passed to updateCalories one at a time.
 * Each call adds whole metres to a running distance and feeds distance and altitude into a sliding
 * regression. From the eleventh call on, the step's metres, the regression slope as a percentage
 * grade, the user's weight and a fitness factor give the calories added. No speed is tracked, and
 * steps outside the supported grade bands add nothing.
 */
using System;
using shared.valderen.calories.config;
using shared.valderen.filter;
using shared.valderen.location;
using shared.valderen.track;

namespace shared.valderen.calories.calc
{

    public class Running : CalorieCalculator, ICalorieCalculator
    {

        public double mCurrentCalories;

        public const int WindowLength = 10;

        public int entrys;

        public int totalDistance;

        public Coordinate prevPoint;

        // Fractional metres not yet counted in totalDistance.
        private double distanceRemainder;

        public long prevTimestamp;

        public SlidingLinearRegression slidingRegression;

        private void initMembers()
        {
            this.mCurrentCalories = -1.0;
            this.totalDistance = 0;
            this.prevPoint = null;
            this.prevTimestamp = 0L;
            this.slidingRegression = new SlidingLinearRegression(WindowLength);
        }

        public Running(CalorieCalculatorConfiguration config) : base(config)
        {
            initMembers();
        }

        public virtual int getCurrentCalories()
        {
            if (isValid())
            {
                return (int)this.mCurrentCalories;
            }
            return -1;
        }

        public virtual bool isValid()
        {
            return this.entrys > WindowLength;
        }

        public virtual void updateCalories(long timestamp, Coordinate pos)
        {
            int distance = 0;
            this.entrys += 1;
            if (this.prevPoint != null)
            {
                double exactDistance = pos.distanceWithoutAltitude(this.prevPoint) + this.distanceRemainder;
                // On the first call there is no previous point, so distance stays 0 and that step
                // adds no calories.
                distance = (int)exactDistance;
                this.distanceRemainder = exactDistance - distance;
                this.totalDistance += distance;
            }
            this.slidingRegression.add(this.totalDistance, (int)pos.getAltitude());
            if (this.isValid())
            {
                this.calcCalorie(distance, this.slidingRegression.getB(), this.getPartTrackTime(this.prevTimestamp, timestamp));
            }
            this.prevPoint = pos;
            this.prevTimestamp = timestamp;
        }

        public virtual void calcCalorie(int distance, double grade, double time)
        {
            float fitnessFactor = this.getFitnessFactor(this.mConfig.mFitness);
            // Converts the slope fraction to percent, the unit the grade bands in calorieRunning
            // expect.
            grade *= 100.0;
            this.mCurrentCalories += this.calorieRunning(grade, this.mConfig.mWeight, fitnessFactor, distance);
        }

        public virtual double calorieRunning(double grade, int weight, float fitnessfactor, int distance)
        {
            double calories = 0.0;
            // The band edges overlap, and the first matching branch wins. For example, exactly -15
            // uses this band and exactly 0 uses the -10 to 0 band. Grades below -20 or above 15
            // leave calories at 0.
            if ((grade >= -20.0) && (grade <= -15.0))
            {
                calories = ((-0.01 * grade + 0.5) * weight + 0.84) * (double)fitnessfactor * distance / 1000.0;
            }
            else if ((grade >= -15.0) && (grade <= -10.0))
            {
                calories = (float)(((-0.02 * grade + 0.35) * weight + 0.84) * (double)fitnessfactor * distance / 1000.0);
            }
            else if ((grade >= -10.0) && (grade <= 0.0))
            {
                calories = (float)(((0.04 * grade + 0.95) * weight + 0.84) * (double)fitnessfactor * distance / 1000.0);
            }
            else if ((grade >= 0.0) && (grade <= 10.0))
            {
                // For example, 5 %, 70 kg, factor 1 and 10 m give ((0.25 + 0.95) × 70 + 0.84) × 10
                // / 1000 ≈ 0.848.
                calories = (float)(((0.05 * grade + 0.95) * weight + 0.84) * (double)fitnessfactor * distance / 1000.0);
            }
            else if ((grade >= 10.0) && (grade <= 15.0))
            {
                calories = (float)(((0.07 * grade + 0.75) * weight + 0.84) * (double)fitnessfactor * distance / 1000.0);
            }
            return calories;
        }

        public virtual float getFitnessFactor(FitnessLevel fitness)
        {
            // A missing fitness level counts as a neutral factor of 1.
            if (fitness == null)
            {
                return 1.0f;
            }
            return fitness.getFitnessFactor();
        }
    }
}
