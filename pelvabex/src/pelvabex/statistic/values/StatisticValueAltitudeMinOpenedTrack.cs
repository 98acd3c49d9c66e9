/*
 * Reports the lowest altitude of the opened track, taken from the track's stored minimum-altitude
 * point rather than from live readings. The value is read only while it is still UNDEFINED, so it
 * is fetched once after construction or reset. The call that fills it returns before
 * valueChanged(), so notification waits for the next update. With no opened track, or no minimum
 * point, the value stays UNDEFINED and each call retries and notifies.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueAltitudeMinOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueMinAltitude_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMinAltitude_Desc;
		
		public IStatisticProvider mStatisticProvider;
		public int mKeyAltitude;
		
		void initMembers() {
			mStatisticProvider = null;
			mKeyAltitude = UNDEFINED;
		}

		public StatisticValueAltitudeMinOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe_min.svg", CATEGORY_TRACKINFO)
		{
			initMembers();
			KEY = _key;
			this.mKeyAltitude = StatisticValueAltitude.KEY;
			this.mStatisticProvider = StatisticProvider.getInstance();
			
			/** check dependences, but only for ascending vector entries */
			if (KEY < mKeyAltitude) {
				Log.logError("EEROR: StatisticValue has a dependence to another value but " +
						"has a false position in the vector! : " + NAME);
			}
		}
		
		public override void update(ILocation _location, int state) 
		{
			if (mUpdateValueInt == UNDEFINED) {
				Track trackApp = Application.getInstance().getTrack().getOpenedTrackApp();
				if (trackApp != null && trackApp.mMinAltTrackPoint != null) {
					// The int cast truncates toward zero, so an altitude of 412.8 is stored as
					// 412.
					mUpdateValueInt = (int) trackApp.mMinAltTrackPoint.getAltitude();
					return;
				}
			}
			
			valueChanged();
		}
		
		public override void reset() {
			base.reset();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 19;
		}
	}
}
