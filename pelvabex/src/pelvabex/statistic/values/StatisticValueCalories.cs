using shared.valderen.location;
using shared.valderen.track;
using pelvabex.apps.common;
using pelvabex.statistic.gui;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Calories of the recording track so far, in the output unit chosen in the settings.
	/// </summary>
	public class StatisticValueCalories : AStatisticValueCaloriesBase
	{
		public static int KEY = -3000000;

		public StatisticValueCalories(int _key) : base(_key, MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state)
		{
			Track track = Application.getInstance().getTrack().getRecordingTrackApp();
			if (track == null)
				return;

			StatisticGeneralSettings statisticSettings = StatisticGeneralSettings.getInstance();
			// The whole track is counted again with a fresh calculator, which is reset afterwards
			// so its state does not leak into the other calorie value.
			statisticSettings.resetCalorieCalculator();
			ICalorieCalculator calculator = statisticSettings.getCalorieCalculator();
			if (calculator != null)
			{
				int newCalorie = calcCalorieOutput(track.mTrackStatistic.getTrackCalories(calculator), statisticSettings);
				mUpdateValueInt = newCalorie < 0 ? 0 : newCalorie;
				valueChanged();
			}
			statisticSettings.resetCalorieCalculator();
		}

		public override int getInitDefaultPriority()
		{
			return 15;
		}
	}
}
