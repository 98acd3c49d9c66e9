/*
 * Reports the highest altitude of the track currently opened in the app, read from that track's
 * stored maximum-altitude point rather than from live fixes. The constructor records the key of
 * the plain altitude value and logs an error when this value's key is lower than that key, because
 * a dependent value is expected after the altitude value in the vector. update fills the value
 * only while it is still UNDEFINED, so the track is read once after construction or reset; later
 * calls just notify listeners.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueAltitudeMaxOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueMaxAltitude_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMaxAltitude_Desc;
		
		public IStatisticProvider mStatisticProvider;
		public int mKeyAltitude;
		public int mMaxAltitude;
		public int mCurrentAltitude;
		
		void initMembers() {
			mStatisticProvider = null;
			mKeyAltitude = UNDEFINED;
			mMaxAltitude = UNDEFINED;
			mCurrentAltitude = UNDEFINED;
		}

		public StatisticValueAltitudeMaxOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe_max.svg", CATEGORY_TRACKINFO)
		{
			initMembers();
			// KEY is static, so each construction overwrites the one key shared by every instance
			// and by all code reading StatisticValueAltitudeMaxOpenedTrack.KEY.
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
				if (trackApp != null && trackApp.mMaxAltTrackPoint != null) {
					mUpdateValueInt = (int) trackApp.mMaxAltTrackPoint.getAltitude();
					// Returning here skips valueChanged(), so listeners hear of the new value on
					// the following update call.
					return;
				}
			}
			
			valueChanged();
		}
		
		public override void reset() {
			base.reset();
			this.mMaxAltitude = UNDEFINED;
			this.mCurrentAltitude = UNDEFINED;
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 18;
		}
	}
}
