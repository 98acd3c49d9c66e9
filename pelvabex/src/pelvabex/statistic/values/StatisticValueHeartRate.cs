/*
 * Shows the live heart rate from the active heart-rate service on each update.
 * getCurrentHeartRate() returns -1 when no service is active or the reading is negative. In that
 * case the previous value stays and no change is signalled.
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
	public class StatisticValueHeartRate : StatisticValueHeartRateBase
	{
		public static int KEY = -3000000;
		
		public TrackPoint lastPoint;
		
		public StatisticValueHeartRate(int _key) : 
			base(_key, 
					StringTable.mValueCurHeartRate_Name, 
					StringTable.mValueCurHeartRate_Desc, 
					"statistic_heartrate.svg",
					3)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			int hr = getCurrentHeartRate();
			if (hr >= 0) {
				this.mUpdateValueInt = hr;
				valueChanged();
			}
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
