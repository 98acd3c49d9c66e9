namespace shared.valderen.track
{
	/// <summary>
	/// Holds the sentinel for calorie values that could not be computed.
	/// </summary>
	public class ICalorieCalculatorImpl
	{

		public ICalorieCalculatorImpl()
		{
		}

		/// <summary>
		/// a value for invalid calorie calculations, mainly if no information is
		/// provided for the calculation
		/// </summary>
		public const int InvalidCalorieValue = -1;
	}
}
