/*
 * Estimates walking calories from timestamped positions passed to updateCalories one at a time.
 * Distance is summed in whole metres, and altitude against distance goes into a sliding regression
 * whose slope serves as the grade. Average speed is refreshed every tenth call. From the eleventh
 * call on, each step adds calories from a speed and grade based MET value, the user's weight,
 * gender and the step's minutes.
 */
using System;
using shared.valderen.calories.config;
using shared.valderen.filter;
using shared.valderen.location;
using shared.valderen.track;

namespace shared.valderen.calories.calc
{
    public class Hiking : CalorieCalculator, ICalorieCalculator
    {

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

        private void initMembers()
        {
            this.mCurrentCalories = -1.0;
            this.totalDistance = 0;
            this.prevPoint = null;
            this.prevTimestamp = 0L;
            // The same window of 10 also sets how many calls it takes before isValid turns true.
            this.slidingRegression = new SlidingLinearRegression(WindowLength);
        }

        public Hiking(CalorieCalculatorConfiguration config) : base(config)
        {
            initMembers();
        }

        public virtual int getCurrentCalories()
        {
            if (isValid())
            {
                return (int)(this.mCurrentCalories);
            }
            return -1;
        }

        public virtual bool isValid()
        {
            return this.entrys > WindowLength;
        }

        public virtual void updateCalories(long timestamp, Coordinate pos)
        {
            this.entrys += 1;
            if (this.prevPoint != null)
            {
                double exactDistance = pos.distanceWithoutAltitude(this.prevPoint) + this.distanceRemainder;
                int distanceStep = (int)exactDistance;
                this.distanceRemainder = exactDistance - distanceStep;
                this.totalDistance += distanceStep;
            }
            this.slidingRegression.add(this.totalDistance, (int)(pos.getAltitude()));
            if ((this.lastSpeedCalcTimeStamp == 0L) || (this.entrys % SpeedUpdateWindowLength == 0))
            {
                if (this.lastSpeedCalcTimeStamp > 0L)
                {
                    // Whole seconds only, because the integer division runs before the conversion.
                    // Gaps under a second leave the speed unchanged.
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
                // The arguments here come in grade then time order, the reverse of
                // Cycling.calcCalory.
                this.calcCalory(this.slidingRegression.getB(), this.getPartTrackTime(this.prevTimestamp, timestamp));
            }
            this.prevPoint = pos;
            this.prevTimestamp = timestamp;
        }

        public virtual void calcCalory(double grade, double partTrackTime)
        {
            // Converts to metres per minute. Speed stays 0 until the first ten-call refresh, so no
            // calories accrue before then.
            double speed = this.mSpeedMetersPerSecond * 60.0;
            if (speed > 0.0)
            {
                this.mCurrentCalories += this.caloryWalking(this.mConfig.mGender, partTrackTime, this.mConfig.mWeight, speed, grade);
            }
        }

        public virtual double caloryWalking(Gender gender, double parttrackTime, int weight, double speed, double grade)
        {
            if (gender == Gender.MALE)
            {
                // For example, 70 kg, one minute and MET 5.03 give 5.03 × 3.5 × 70 / 200 ≈ 6.16.
                return parttrackTime * (this.getMET(speed, grade) * 3.5 * weight) / 200.0;
            }
            if (gender == Gender.FEMALE)
            {
                return parttrackTime * (this.getMET(speed, grade) * 3.15 * weight) / 200.0;
            }
            // Any gender other than MALE or FEMALE adds nothing.
            return 0.0;
        }

        public virtual double getMET(double speed, double grade)
        {
            // Grade is a fraction here. For example, 80 m/min at 0.05 gives (14 + 3.6) / 3.5 ≈
            // 5.03. Below a grade of about -0.194 the sum turns negative, and abs makes it
            // positive again.
            return MathJava.abs((0.175 * speed + 0.9 * speed * grade) / 3.5);
        }
    }
}
