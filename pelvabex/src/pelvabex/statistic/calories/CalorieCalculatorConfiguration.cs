/*
 * Holds the settings that pick and tune a calorie calculator: sport, gender, weight and fitness,
 * each a plain int compared against the constants below. A new instance starts as hiking with the
 * other fields at zero. cloneConfig copies all four fields into a fresh instance, and areEqual
 * compares them one by one, so a caller can tell whether a configuration has changed.
 */
using shared.valderen.track;
using shared.valderen.filter;
using shared.valderen.location;
using java.lang;

namespace pelvabex.statistic.calories
{
	public class CalorieCalculatorConfiguration : ObjectJava
	{
		public const int GenderMan = 0;
		public const int GenderWoman = 1;

		public const int SportHiking = 0;
		public const int SportRunning = 1;
		public const int SportMountainBiking = 2;
		public const int SportCycling = 3;

		public const int FitnessVerySporty = 0;
		public const int FitnessAverageSporty = 1;
		public const int FitnessUnSporty = 2;

		public int mSportType;
		public int mGender;
		public int mWeight;
		public int mFitness;

		void initMembers()
		{
			mSportType = SportHiking;
		}

		public virtual CalorieCalculatorConfiguration cloneConfig()
		{
			CalorieCalculatorConfiguration clonedConfig = new CalorieCalculatorConfiguration();

			clonedConfig.mSportType = this.mSportType;
			clonedConfig.mGender = this.mGender;
			clonedConfig.mWeight = this.mWeight;
			clonedConfig.mFitness = this.mFitness;

			return clonedConfig;
		}

		/// <summary>
		/// Both arguments must be non-null. The method returns false at the first field that
		/// differs.
		/// </summary>
		public static bool areEqual(CalorieCalculatorConfiguration c1, CalorieCalculatorConfiguration c2)
		{
			if (c1.mSportType != c2.mSportType)
			{
				return false;
			}
			if (c1.mGender != c2.mGender)
			{
				return false;
			}
			if (c1.mWeight != c2.mWeight)
			{
				return false;
			}
			if (c1.mFitness != c2.mFitness)
			{
				return false;
			}
			return true;
		}

        public CalorieCalculatorConfiguration()
			: base()
		{
			initMembers();
		}

	}

}
