/*
 * Estimates cycling calories from a stream of timestamped positions passed to updateCalories one
 * at a time. Each call adds whole metres to a running distance and feeds distance and altitude
 * into a sliding regression. Every tenth call it refreshes an average speed. From the eleventh
 * call on, it adds the calories for the last step to mCurrentCalories, using height gain from the
 * regression slope plus drag and rolling power at that speed. Until then, getCurrentCalories
 * returns -1.
 */
using System;
using shared.valderen.calories.config;
using shared.valderen.filter;
using shared.valderen.location;
using shared.valderen.track;

namespace shared.valderen.calories.calc
{
    public class Cycling : CalorieCalculator, ICalorieCalculator
    {

        /// <summary>
        /// Starts at -1.0 and is only ever added to.
        /// </summary>
        public double mCurrentCalories;

        public const int WindowLength = 10;

        public int entrys;

        public double mSpeedMetersPerSecond;

        public int totalDistance;

        public Coordinate prevPoint;

        // Fractional metres not yet counted in totalDistance.
        private double distanceRemainder;

        public long prevTimestamp;

        public SlidingLinearRegression slidingRegression;

        public long lastSpeedCalcTimeStamp;

        public double lastSpeedCalcDistance;

        public const int SpeedUpdateWindowLength = 10;

        public bool mMountainBike;

        private void initMembers()
        {
            this.mCurrentCalories = -1.0;
            this.totalDistance = 0;
            this.prevPoint = null;
            this.prevTimestamp = 0L;
            this.slidingRegression = new SlidingLinearRegression(WindowLength);
        }

        public Cycling(CalorieCalculatorConfiguration config, bool mountainBike) : base(config)
        {
            initMembers();
            this.mMountainBike = mountainBike;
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
            // Strictly greater than WindowLength, so the eleventh call to updateCalories is the
            // first that counts.
            return this.entrys > WindowLength;
        }

        public virtual void updateCalories(long timestamp, Coordinate pos)
        {
            this.entrys += 1;
            int distanceStep = 0;
            if (this.prevPoint != null)
            {
                // Adding the carried remainder keeps truncation from losing distance. For example,
                // 3.7 m plus a remainder of 0.4 gives a step of 4 and a new remainder of about
                // 0.1.
                double exactDistance = pos.distanceWithoutAltitude(this.prevPoint) + this.distanceRemainder;
                distanceStep = (int)exactDistance;
                this.distanceRemainder = exactDistance - distanceStep;
                this.totalDistance += distanceStep;
            }
            // The regression's x is cumulative metres and its y is altitude truncated to whole
            // metres, so getB is used below as metres of height per metre of distance.
            this.slidingRegression.add(this.totalDistance, (int)pos.getAltitude());
            // Runs on the first call, to set the baseline, and again whenever the entry count is a
            // multiple of 10.
            if ((this.lastSpeedCalcTimeStamp == 0L) || (this.entrys % SpeedUpdateWindowLength == 0))
            {
                if (this.lastSpeedCalcTimeStamp > 0L)
                {
                    // The integer division happens before the conversion, so the duration is in
                    // whole seconds. A gap under one second gives 0, which skips the update and
                    // keeps the old speed. For example, 25,400 ms and 100 m give 25 s and 4 m/s.
                    double durationSeconds = (timestamp - this.lastSpeedCalcTimeStamp) / 1000L;
                    double dif = this.totalDistance - this.lastSpeedCalcDistance;
                    if (durationSeconds > 0.0)
                    {
                        this.mSpeedMetersPerSecond = (dif / durationSeconds);
                    }
                }
                this.lastSpeedCalcTimeStamp = timestamp;
                this.lastSpeedCalcDistance = this.totalDistance;
            }
            if (this.isValid())
            {
                // Step distance times slope gives the height change for this step. For example, a
                // 10 m step at slope 0.05 gives 0.5 m.
                double highDiff = distanceStep * this.slidingRegression.getB();
                this.calcCalory(this.getPartTrackTime(this.prevTimestamp, timestamp), highDiff);
            }
            this.prevPoint = pos;
            this.prevTimestamp = timestamp;
        }

        public virtual void calcCalory(double time, double highDiff)
        {
            double dragPower;
            double rollingForce;
            double caloriesAdded;
            // Descents, flat steps and zero-time steps fall to the flat per-minute rate. The
            // zero-time check also avoids dividing by zero in climbPower.
            if ((highDiff > 0.0) && (time != 0.0))
            {
                double speed = this.mSpeedMetersPerSecond;
                // Time is in minutes, and multiplying by it again below cancels that. For example,
                // 80 kg and 0.5 m of climb give 80 × 9.81 × 0.5 = 392.4 J, whatever the time.
                double climbPower = (mConfig.mWeight * 9.81 * highDiff) / time;
                if (mMountainBike)
                {
                    dragPower = 0.29823750000000004 * speed * speed * speed;
                    rollingForce = 0.0092 * mConfig.mWeight * 9.81;
                }
                else
                {
                    dragPower = 0.1897875 * speed * speed * speed;
                    rollingForce = 0.006 * mConfig.mWeight * 9.81;
                }
                double rollingPower = speed * rollingForce;
                // abs keeps each step from lowering the total. Time is in minutes, so the rolling
                // and drag powers in watts are scaled by 60 seconds per minute.
                caloriesAdded = MathJava.abs((climbPower * time + (rollingPower + dragPower) * time * 60.0) / 4186.8 / 0.23);
            }
            else
            {
                // A flat 3 per minute. For example, a 0.5-minute step adds 1.5.
                caloriesAdded = time * 3.0;
            }
            this.mCurrentCalories += caloriesAdded;
        }
    }
}
