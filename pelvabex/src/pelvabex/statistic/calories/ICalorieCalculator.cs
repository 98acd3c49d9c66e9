using pelvabex.location;
using pelvabex.statistic;

namespace pelvabex.statistic.calories {
	/// <summary>
	/// Adds up calories from position updates.
	/// </summary>
	public interface ICalorieCalculator {
		/// <summary>
		/// Gets the current amount of burned calories
		/// </summary>
		/// <returns></returns>
		int getCurrentCalories();
		/// <summary>
		/// Updates the calorie counter
		/// </summary>
		/// <param name="timestamp">Timestamp the location was received at</param>
		/// <param name="pos">Location data where all other informations may be derived from</param>
		void updateCalories(long timestamp, Coordinate pos);
	}
}
