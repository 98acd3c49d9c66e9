/*
 * Base for the calorie calculators: it holds the shared configuration and turns two millisecond
 * timestamps into elapsed minutes.
 */
using java.lang;
using shared.valderen.calories.config;

namespace shared.valderen.calories.calc
{

    public abstract class CalorieCalculator : ObjectJava
    {

        /// <summary>
        /// The subclasses read weight, gender and fitness from this configuration when adding
        /// calories.
        /// </summary>
        public CalorieCalculatorConfiguration mConfig = null;

        protected CalorieCalculator(CalorieCalculatorConfiguration config)
        {
            this.mConfig = config;
        }

        public virtual double getPartTrackTime(long timeStampStartPoint, long timeStampEndPoint)
        {
            long elapsed = timeStampEndPoint - timeStampStartPoint;
            // Integer division drops the sub-second part before the seconds are taken modulo 60.
            // For example, 90,500 ms gives 1 whole minute plus 30 s, so the result is 1.5.
            double seconds = elapsed / 1000L % 60L;
            return elapsed / 60000L + seconds / 60.0;
        }
    }
}
