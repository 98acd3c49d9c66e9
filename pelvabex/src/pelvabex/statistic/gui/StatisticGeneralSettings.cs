/*
 * Keeps the statistic settings in one lazily created instance, registers them with their defaults
 * and reads them back into fields. The calorie settings are turned into a configuration object,
 * and the calculator built from it is cached until the settings are reread or reset.
 * readProperties, getCalorieCalculator and resetCalorieCalculator all lock the instance, so the
 * configuration and the cached calculator change together. Until initProperties or readProperties
 * runs, the fields hold their field defaults: swapping off, a slide time of 0 and an empty
 * configuration.
 */
namespace pelvabex.statistic.gui
{
	using StringTable = shared.valderen.lang.StringTable;
	using IPropertyListener = shared.valderen.util.IPropertyListener;
	using PropertyTypeInfo = shared.valderen.util.PropertyTypeInfo;
	using PropertyValidatorChoice = shared.valderen.util.PropertyValidatorChoice;
	using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
	using ICalorieCalculator = shared.valderen.track.ICalorieCalculator;
	using CalorieCalculatorFactory = shared.valderen.calories.calc.CalorieCalculatorFactory;
	using CalorieCalculatorConfiguration = shared.valderen.calories.config.CalorieCalculatorConfiguration;
	using CalorieOutputDefinition = shared.valderen.calories.config.CalorieOutputDefinition;
	using FitnessLevel = shared.valderen.calories.config.FitnessLevel;
	using Gender = shared.valderen.calories.config.Gender;
	using SportActivityType = shared.valderen.calories.config.SportActivityType;

	/// <summary>
	/// The statistic settings: automatic page swapping of the cockpit and its speed, and the
	/// personal data the calorie values are computed from. The settings live in PropertyManagerMe
	/// under their display names (the names AStatisticValueCaloriesBase lists for its options form);
	/// the choices store their index.
	/// </summary>
	public class StatisticGeneralSettings : java.lang.ObjectJava, IPropertyListener
	{
		/// <summary>
		/// Created on the first getInstance call.
		/// </summary>
		public static StatisticGeneralSettings mMe;

		/// <summary>
		/// Swap the statistic pages automatically, every mSlideTime milliseconds.
		/// </summary>
		public bool mSwapping;
		public long mSlideTime;

		public CalorieOutputDefinition mCalorieOutputDefinition = CalorieOutputDefinition.CALORIES;
		public CalorieCalculatorConfiguration mCalorieConfig = new CalorieCalculatorConfiguration();
		public ICalorieCalculator mCalorieCalculator;

		/// <summary>
		/// Double-checked locking: the outer test skips the lock once the instance exists, and the
		/// inner test stops two threads that both saw null from each creating one.
		/// </summary>
		public static StatisticGeneralSettings getInstance()
		{
			if (mMe == null)
			{
				lock (typeof(StatisticGeneralSettings))
				{
					if (mMe == null)
						mMe = new StatisticGeneralSettings();
				}
			}
			return mMe;
		}

		/// <summary>
		/// Registers the settings with their defaults and reads their current values.
		/// </summary>
		public virtual void initProperties()
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			// Defaults are passed as strings, and each choice setting stores an index, so its
			// default is an index turned into a string.
			int grp = PropertyTypeInfo.GRP_STATISTIC;
			pm.setPropertyTypeInfo(StringTable.mPropertyActivateSwap, "true", new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_BOOLEAN, 2, StringTable.mPropertyActivateSwap, StringTable.mPropertyActivateSwapInfo, PropertyTypeInfo.NoValidator, this));
			pm.setPropertyTypeInfo(StringTable.mPropertyPageSliding, "5", new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertyPageSliding, StringTable.mPropertyPageSlidingInfo, PropertyTypeInfo.mIntegerValidator, this));
			pm.setPropertyTypeInfo(StringTable.mPropertyWeight, "75", new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertyWeight, StringTable.mPropertyWeightInfo, PropertyTypeInfo.mIntegerValidator, this));
			pm.setPropertyTypeInfo(StringTable.mPropertySize, "175", new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertySize, StringTable.mPropertySizeInfo, PropertyTypeInfo.mIntegerValidator, this));
			pm.setPropertyTypeInfo(StringTable.mPropertyAge, "35", new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertyAge, StringTable.mPropertyAgeInfo, PropertyTypeInfo.mIntegerValidator, this));
			pm.setPropertyTypeInfo(StringTable.mPropertySex, "" + Gender.MALE.index, new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertySex, StringTable.mPropertySexInfo, new PropertyValidatorChoice(Gender.getAllNames()), this));
			pm.setPropertyTypeInfo(StringTable.mPropertyMovement, "" + SportActivityType.HIKING.getIndex(), new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertyMovement, StringTable.mPropertyMovementInfo, new PropertyValidatorChoice(sportNames()), this));
			pm.setPropertyTypeInfo(StringTable.mPropertyFitness, "" + FitnessLevel.AVERAGE_SPORTY.index, new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mPropertyFitness, StringTable.mPropertyFitnessInfo, new PropertyValidatorChoice(FitnessLevel.getAllNames()), this));
			pm.setPropertyTypeInfo(StringTable.mCalorieEinheit, "" + CalorieOutputDefinition.CALORIES.getTypeId(), new PropertyTypeInfo(grp, PropertyTypeInfo.TYPE_INTEGER, 2, StringTable.mCalorieEinheit, StringTable.mCalorieEinheitInfo, new PropertyValidatorChoice(CalorieOutputDefinition.getAllNames()), this));
			// Run after registering, so the fields pick up either the stored values or the
			// defaults just set.
			readProperties();
		}

		/// <summary>
		/// One name for each type, in the order getAll(false) returns them, which is the order the
		/// choice validator offers.
		/// </summary>
		private static string[] sportNames()
		{
			SportActivityType[] types = SportActivityType.getAll(false);
			string[] names = new string[types.Length];
			for (int i = 0; i < types.Length; i++)
				names[i] = types[i].getName();
			return names;
		}

		/// <summary>
		/// The name is ignored, so any change rereads every setting and drops the cached
		/// calculator.
		/// </summary>
		public virtual void propertyChanged(string name)
		{
			readProperties();
		}

		/// <summary>
		/// Takes the stored values over; a changed calorie configuration gets a new calculator.
		/// </summary>
		public virtual void readProperties()
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			mSwapping = pm.getPropertyBool(StringTable.mPropertyActivateSwap, true);
			// Seconds become milliseconds: the default 5 gives 5000. The long literal makes the
			// product a long.
			mSlideTime = pm.getPropertyInt(StringTable.mPropertyPageSliding) * 1000L;

			// A new object is built on every read instead of changing mCalorieConfig, so the
			// configuration an existing calculator was made from stays as it was.
			CalorieCalculatorConfiguration config = new CalorieCalculatorConfiguration();
			config.mWeight = pm.getPropertyInt(StringTable.mPropertyWeight);
			config.mGender = Gender.fromIndex(pm.getPropertyInt(StringTable.mPropertySex));
			config.mSportType = SportActivityType.fromIndex(pm.getPropertyInt(StringTable.mPropertyMovement));
			config.mFitness = FitnessLevel.fromIndex(pm.getPropertyInt(StringTable.mPropertyFitness));
			mCalorieOutputDefinition = CalorieOutputDefinition.fromIndex(pm.getPropertyInt(StringTable.mCalorieEinheit));
			config.mOutput = mCalorieOutputDefinition;
			// The configuration and the calculator are swapped under the lock that
			// getCalorieCalculator takes, so a new calculator can only be built from the new
			// configuration.
			lock (this)
			{
				mCalorieConfig = config;
				mCalorieCalculator = null;
			}
		}

		/// <summary>
		/// The calculator of the configured activity; it adds up every point given to it until
		/// resetCalorieCalculator. Null for an activity without calculator.
		/// </summary>
		public virtual ICalorieCalculator getCalorieCalculator()
		{
			lock (this)
			{
				// Built on demand. If the factory returns null, nothing is cached and the factory
				// is asked again on the next call.
				if (mCalorieCalculator == null)
					mCalorieCalculator = CalorieCalculatorFactory.makeCaloryCalculator(mCalorieConfig);
				return mCalorieCalculator;
			}
		}

		/// <summary>
		/// Starts the count again from zero.
		/// </summary>
		public virtual void resetCalorieCalculator()
		{
			lock (this)
			{
				// The next getCalorieCalculator builds a new calculator from the current
				// configuration, which starts summing from its initial state.
				mCalorieCalculator = null;
			}
		}
	}
}
