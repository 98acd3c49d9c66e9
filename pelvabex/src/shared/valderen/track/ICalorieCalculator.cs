/*
 * Updates a calorie total from timestamped positions and reports the current value.
 */
using shared.valderen.location;

namespace shared.valderen.track {
    public interface ICalorieCalculator {

        int getCurrentCalories();

        void updateCalories(long timestamp, Coordinate pos);
    }
}
