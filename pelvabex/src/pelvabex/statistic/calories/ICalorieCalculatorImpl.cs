namespace pelvabex.statistic.calories {

	/// <summary>
	/// Abstraction for the several calorie calculators.
	/// </summary>
public class ICalorieCalculatorImpl {

	///<summary> the result of getCalories if it is not calculable</summary>
	public const int InvalidCalorieValue = -1;

}//end of calss ICalorieCalculatorImpl
}//end of package
