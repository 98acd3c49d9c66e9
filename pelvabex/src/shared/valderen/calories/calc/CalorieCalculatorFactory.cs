using java.lang;
using shared.valderen.calories.config;
using shared.valderen.track;

namespace shared.valderen.calories.calc
{

    public class CalorieCalculatorFactory : ObjectJava
    {

        /// <summary>
        /// Returns null for a null config and for any type without a calculator, including ALL.
        /// Callers must handle null.
        /// </summary>
        public static ICalorieCalculator makeCaloryCalculator(CalorieCalculatorConfiguration config)
        {
            if (config == null)
            {
                return null;
            }
            // This is a reference comparison, which works because SportActivityType hands out only
            // its static instances.
            if ((object)config.mSportType == (object)SportActivityType.HIKING)
            {
                return new Hiking(config);
            }
            if ((object)config.mSportType == (object)SportActivityType.RUNNING)
            {
                return new Running(config);
            }
            if ((object)config.mSportType == (object)SportActivityType.MOUNTAIN_BIKE)
            {
                return new Cycling(config, true);
            }
            if ((object)config.mSportType == (object)SportActivityType.BICYCLE)
            {
                return new Cycling(config, false);
            }
            return null;
        }
    }
}
