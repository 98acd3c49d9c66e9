using shared.valderen.lang;
using shared.valderen.location;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Average of the heart rates read from the active service since the statistic was reset.
	/// Readings of 0 or none are left out, as for the opened track.
	/// </summary>
	public class StatisticValueHeartRateAvg : StatisticValueHeartRateBase
	{
		public static int KEY = -3000000;

		public long mSum;
		public int mCount;

		public StatisticValueHeartRateAvg(int _key) :
			base(_key,
					StringTable.mValueAvgHeartRate_Name,
					StringTable.mValueAvgHeartRate_Desc,
					"statistic_heartrate_avg.svg",
					MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state) {
			int hr = getCurrentHeartRate();
			if (hr > 0) {
				mSum += hr;
				mCount++;
				mUpdateValueInt = (int) (mSum / mCount);
			}
			valueChanged();
		}

		public override void reset() {
			base.reset();
			mSum = 0;
			mCount = 0;
		}

		public override int getInitDefaultPriority() {
			return 15;
		}
	}
}
