using shared.valderen.lang;
using shared.valderen.location;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Highest heart rate read from the active service since the statistic was reset.
	/// </summary>
	public class StatisticValueHeartRateMax : StatisticValueHeartRateBase
	{
		public static int KEY = -3000000;

		public StatisticValueHeartRateMax(int _key) :
			base(_key,
					StringTable.mValueMaxHeartRate_Name,
					StringTable.mValueMaxHeartRate_Desc,
					"statistic_heartrate_max.svg",
					MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			int hr = getCurrentHeartRate();
			// Without a reading (-1) the last value stays.
			if (hr > 0 && (mUpdateValueInt == UNDEFINED || hr > mUpdateValueInt)) {
				mUpdateValueInt = hr;
			}
			valueChanged();
		}

		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
