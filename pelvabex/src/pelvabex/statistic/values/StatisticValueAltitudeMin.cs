/*
 * Tracks the lowest altitude seen by reading the plain altitude value from the statistic provider
 * on each update. mMinAltitude keeps the running minimum; it starts as UNDEFINED and reset() sets
 * it back to UNDEFINED. The published value is that minimum, or 0 before any usable altitude has
 * arrived, and listeners are notified on every call. The constructor logs an error if this value's
 * key is below the altitude key it reads from.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.filter;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueAltitudeMin : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueMinAltitude_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMinAltitude_Desc;
		
		public IStatisticProvider mStatisticProvider;
		public int mKeyAltitude;
		public int mMinAltitude;
		public int mCurrentAltitude;
		
		void initMembers() {
			mStatisticProvider = null;
			mKeyAltitude = UNDEFINED;
			mMinAltitude = UNDEFINED;
			mCurrentAltitude = UNDEFINED;
		}

		public StatisticValueAltitudeMin(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe_min.svg", 3)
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
			if (mStatisticProvider.getStatistcValue(mKeyAltitude).isValid()) {
				mCurrentAltitude = mStatisticProvider.getStatistcValue(mKeyAltitude).getIntValue();
				// A reading is taken when it equals or undercuts the minimum, or when no minimum
				// exists yet, but negative altitudes are ignored: readings of 120, -5 and 110
				// leave a minimum of 110.
				if (mMinAltitude >= mCurrentAltitude || mMinAltitude == UNDEFINED) {
					if (mCurrentAltitude >= 0) {
						mMinAltitude = mCurrentAltitude;
					}
				}
			}
			
			if (mMinAltitude != UNDEFINED) {
				mUpdateValueInt = mMinAltitude;
			} else {
				// Shows 0 rather than UNDEFINED until a non-negative altitude has been seen.
				mUpdateValueInt = 0;
			}

			valueChanged();
		}
		
		public override void reset() {
			base.reset();
			this.mCurrentAltitude = UNDEFINED;
			this.mMinAltitude = UNDEFINED;
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 18;
		}
	}
}
