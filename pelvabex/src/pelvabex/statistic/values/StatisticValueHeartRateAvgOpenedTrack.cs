/*
 * Computes the average heart rate of the opened track from the heart rates stored on its track
 * points. The calculation runs only while the value is UNDEFINED, and listeners are notified on
 * every call.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using platform.services;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueHeartRateAvgOpenedTrack : StatisticValueHeartRateBase
	{
		public static int KEY = -3000000;
		
		public StatisticValueHeartRateAvgOpenedTrack(int _key) : 
			base(_key, 
					StringTable.mValueAvgHeartRate_Name, 
					StringTable.mValueAvgHeartRate_Desc, 
					"statistic_heartrate_avg.svg",
					CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			if (mUpdateValueInt == UNDEFINED) {
				Track track = Application.getInstance().getTrack().getOpenedTrackApp();
				if (track != null) {
					int ksum = 0;
					int hrcount = 0;
					foreach(TrackPoint i_tp in track.getTrackPoints()) {
						// Points with a heart rate of 0 or below are left out of both the sum and
						// the count; readings of 120, 0 and 131 average to 125 by integer
						// division.
						if (i_tp.getHeartRate() > 0) {
							ksum = ksum + i_tp.getHeartRate();
							hrcount ++;
						}
					}
					// If no point has a positive rate, the value stays UNDEFINED, so each later
					// update scans the track again.
					if (hrcount > 0) {
						mUpdateValueInt = ksum / hrcount;
					}
				}
			}
			
			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
