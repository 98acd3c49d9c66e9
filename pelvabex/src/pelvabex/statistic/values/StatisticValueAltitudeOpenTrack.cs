/*
 * Shows the current altitude from each location fix, but stores it only while the track state is
 * standstill. The ILocation overload unwraps the fix and ignores null. The Coordinate overload
 * truncates the altitude to an int and, during standstill, clamps negatives to 0; it notifies
 * listeners on every call, whatever the state.
 */
using shared.valderen.util;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	public class StatisticValueAltitudeOpenTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueCurAltitude_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueCurAltitude_Desc;
		
		public int mNewAltitude;
		
		private void initMembers() {
			this.mNewAltitude = UNDEFINED;
		}

		public StatisticValueAltitudeOpenTrack(int _key) : 
			base(_key, NAME , DESCRIPTION,"statistic_hoehe.svg", CATEGORY_TRACKINFO)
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
			mNewAltitude = (int) _location.getAltitude();

			// In any other state mNewAltitude is updated, but the shown value keeps its earlier
			// reading.
			if (TrackManagement.TRACKSTATE_STANDSTILL == state) {
				if (mNewAltitude < 0) {
					mNewAltitude = 0;
				}
				this.mUpdateValueInt = mNewAltitude;
			}
			
			valueChanged();
		}
		
		/** the init default priority */
		public override int getInitDefaultPriority() {
			return 23;
		}
	}
}
