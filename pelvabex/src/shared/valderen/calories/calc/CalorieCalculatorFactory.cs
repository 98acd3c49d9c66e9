/*
 * Picks a calorie calculator from the configured sport type, comparing by reference against the
 * static SportActivityType instances. A null config gets null. Any other type, including ALL, also
 * gets null, so callers must check the result.
 */
using java.lang;
using shared.valderen.calories.config;
using shared.valderen.track;

namespace shared.valderen.calories.calc
{

    public class CalorieCalculatorFactory : ObjectJava
    {

        public static ICalorieCalculator makeCaloryCalculator(CalorieCalculatorConfiguration config)
        {
            if (config == null)
            {
                return null;
            }
            if (config.mSportType == SportActivityType.HIKING)
            {
                return new Hiking(config);
            }
            if (config.mSportType == SportActivityType.RUNNING)
            {
                return new Running(config);
            }
            if (config.mSportType == SportActivityType.MOUNTAIN_BIKE)
            {
                // Both bicycle types share one class, and the flag switches it to the mountain
                // bike drag and rolling coefficients.
                return new Cycling(config, true);
            }
            if (config.mSportType == SportActivityType.BICYCLE)
            {
                return new Cycling(config, false);
            }
            return null;
        }
    }
}
