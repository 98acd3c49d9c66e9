/*
 * Reports the distance left along the opened track: the track's total length minus its length up
 * to the current location. Without an opened track the value is marked invalid and set to 0, with
 * no notification. The ILocation overload ignores null and passes the coordinate on.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueDistanceTargetOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueTarget_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueTarget_Desc;
		
		public const int SCALE = 1000;
		
		public Track mCurrentTrack;
		
		void initMembers() {
			mCurrentTrack = null;
		}

		public StatisticValueDistanceTargetOpenedTrack(int _key) : 
			base(_key, NAME , DESCRIPTION, SCALE, "statistic_distance_end.svg", CATEGORY_TRACKINFO)
		{
			initMembers();
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			if (_location != null) {
				update(_location.getLocation(), state);
			}
		}
		
		public override void update(Coordinate _location, int state) {
			
			this.mCurrentTrack = Application.getInstance().getTrack().getOpenedTrackApp();
			
			if (mCurrentTrack == null) {
				mIsValid = INVALID;
				mUpdateValueInt = 0;
				return;
			} 
			
			// The cast applies only to the total length before the subtraction; a total of 5000
			// with 1800 covered at this location gives 3200.
			int length = (int) mCurrentTrack.mTrackStatistic.getTrackLength() - 
				mCurrentTrack.mTrackStatistic.getTrackLength(_location);
			// The first length computed while the value is UNDEFINED is replaced by 0, so the real
			// distance appears from the next update.
			if (mUpdateValueInt != UNDEFINED) {
				mUpdateValueInt = length;
			} else {
				mUpdateValueInt = 0;
			}
			
			mIsValid = VALID;
			valueChanged();
		}
		
		public override void reset() {
			base.reset();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 20;
		}
		
	}
}
