/*
 * Serves as the base for calorie statistic values. Name, description, scale, icon and conversion
 * are all read from the calorie output definition currently held in StatisticGeneralSettings, so
 * changing that definition changes them without rebuilding the value. Subclasses supply update.
 */
namespace pelvabex.statistic.values
{
	using Image = javax.microedition.lcdui.Image;
	using IconState = shared.valderen.util.IconState;
	using StringTable = shared.valderen.lang.StringTable;
	using Icons = pelvabex.util.Icons;
	using StatisticGeneralSettings = pelvabex.statistic.gui.StatisticGeneralSettings;


	public abstract class AStatisticValueCaloriesBase : AStatisticValue
	{
		/// <summary>
		/// One static field serves all subclasses, and each constructor overwrites it with its own
		/// key, so it holds the key of the last calorie value constructed.
		/// </summary>
		public static int KEY = -3000000;

		public abstract override void update(shared.valderen.location.ILocation _location, int state);


		/// <summary>
		/// The empty name, description and image strings are superseded by the getters below, which
		/// read these from settings.
		/// </summary>
		protected AStatisticValueCaloriesBase(int _key, int category) : base(_key, "", "", "", category, 10)
		{
			KEY = _key;
		}


		public override string[] getAdditionalPropertiesForConfiguration()
		{
			// Returns seven property names in a new array on each call.
			string[] pNames = new string[] {StringTable.mPropertyMovement, StringTable.mPropertyFitness, StringTable.mPropertySex, StringTable.mPropertyAge,
							StringTable.mPropertySize, StringTable.mPropertyWeight, StringTable.mCalorieEinheit};

			return pNames;
		}

		public override string getAdditionalPropertiesTitle()
		{
			return StringTable.mPropStatisticCaloriesTitle;
		}

		public override string getName()
		{
			return StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.getName();
		}

		public override string getDescription()
		{
			return StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.getDescription();
		}

		public override int getScale()
		{
			return StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.getScale();
		}

		public virtual int calcCalorieOutput(int calories, StatisticGeneralSettings s)
		{
			// Converts with the current output definition, and the int cast truncates the result
			// toward zero.
			return (int)(StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.convertCalories(calories));
		}

		public override Image getImage()
		{
			return pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.StatisticStyle, IconState.Default, StatisticGeneralSettings.getInstance().mCalorieOutputDefinition.getImageName());
		}


	}

}
