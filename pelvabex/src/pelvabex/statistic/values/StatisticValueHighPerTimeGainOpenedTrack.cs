/*
 * Shows the rate of altitude gain of the opened track rather than the recording one, using the
 * same rule: positive gain with offset per hour of gain duration. It is computed only when the
 * duration exceeds MIN_DURATION. Otherwise the previous value stays, and listeners are notified on
 * every call.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueHighPerTimeGainOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueHighPerTimeGain_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueHighPerTimeGain_Desc;
		
		public StatisticValueHighPerTimeGainOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe_gain.svg", CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}
		
		public override void update(ILocation _location, int state) 
		{
			StatisticProvider statisticProvider = StatisticProvider.getInstance();

			Track trackApp = Application.getInstance().getTrack().getOpenedTrackApp();
			if (trackApp != null) {

				float gain = trackApp.mTrackStatistic.getGainAltitudeWithOffset();
				long duration = trackApp.mTrackStatistic.getTrackDurationSecondsGain();
				if (gain > 0 && duration > MIN_DURATION) {
					// A gain of 150 over 5400 seconds (1.5 hours) gives 100; the int cast drops
					// any fraction.
					double value = gain / ((double) duration / (3600));
					mUpdateValueInt = (int) (value);
				}
			}

			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 14;
		}

	}
}
