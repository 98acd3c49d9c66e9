/*
 * Computes the calories of the opened track once, through the shared calorie calculator held by
 * the general statistic settings. The calculator is reset both before and after the sum, so the
 * track total starts from a cleared calculator and leaves it cleared for other users. Only an
 * UNDEFINED value triggers the calculation, and valueChanged() is called only when a track was
 * open.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;
using pelvabex.statistic.gui;

namespace pelvabex.statistic.values
{
	public class StatisticValueCaloriesOpenedTrack : AStatisticValueCaloriesBase
	{
		public static int KEY = -3000000;

		public StatisticValueCaloriesOpenedTrack(int _key) : base(_key, CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}
	
		public override void update(ILocation _location, int state) 
		{
			StatisticGeneralSettings statisticSettings = StatisticGeneralSettings.getInstance();
			ITrackManagement mTrackManager = Application.getInstance().getTrack();

			if (mUpdateValueInt == UNDEFINED) {
				Track track = mTrackManager.getOpenedTrackApp();
				if (track != null) {
					statisticSettings.resetCalorieCalculator();
					double newCalorie = calcCalorieOutput(track.mTrackStatistic.getTrackCalories(statisticSettings.getCalorieCalculator()), statisticSettings);	
					
					// A negative result from calcCalorieOutput is shown as 0; otherwise the double
					// is truncated, so 250.9 becomes 250.
					if (newCalorie < 0) {
						mUpdateValueInt = 0;
					} else {
						mUpdateValueInt = (int) newCalorie;
					}
					
					valueChanged();
					statisticSettings.resetCalorieCalculator();
				}
			}
		}
		
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
