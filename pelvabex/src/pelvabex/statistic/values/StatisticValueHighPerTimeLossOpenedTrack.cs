/*
 * Shows the rate of altitude loss of the opened track rather than the recording one: positive loss
 * with offset per hour of loss duration. It is computed only when the loss duration exceeds
 * MIN_DURATION. Otherwise the previous value stays, and listeners are notified on every call.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueHighPerTimeLossOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueHighPerTimeLoss_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueHighPerTimeLoss_Desc;
		
		public StatisticValueHighPerTimeLossOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe_loss.svg", CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}
		
		public override void update(ILocation _location, int state) 
		{
			StatisticProvider statisticProvider = StatisticProvider.getInstance();

			Track trackApp = Application.getInstance().getTrack().getOpenedTrackApp();
			if (trackApp != null) {

				float loss = trackApp.mTrackStatistic.getLossAltitudeWithOffset();
				long duration = trackApp.mTrackStatistic.getTrackDurationSecondsLoss();
				if (loss > 0 && duration > MIN_DURATION) {
					// A loss of 50 over 7200 seconds (2 hours) gives 25 per hour; the int cast
					// drops any fraction.
					double value = loss / ((double) duration / (3600));
					mUpdateValueInt = (int) (value);
				}
			}

			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 13;
		}

	}
}
