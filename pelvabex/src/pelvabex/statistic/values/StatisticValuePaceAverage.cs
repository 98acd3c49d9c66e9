using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the average pace of the recording, from the average speed.
	/// </summary>
	public class StatisticValuePaceAverage : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueAvgPace_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueAvgPace_Desc;

		public const int SCALE = 100; // scale of pace value before cast to int

		public AStatisticValue mSpeedValue;

		public StatisticValuePaceAverage(int _key)
			: base(_key, NAME, DESCRIPTION, "statistic_speed_avg.svg", MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;

			// Logs only. This value reads StatisticValueSpeedAverage, which must be updated first.
			if(KEY < StatisticValueSpeedAverage.KEY)
			{
				Log.logErrorNoUi("ERROR: "+getClass().getName()+", current Key is smaller than StatisticValueSpeedAverage! "+KEY);
			}

			mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedAverage.KEY);
		}

		public override void update(ILocation _location, int state)
		{
			if(mSpeedValue == null)
			{
				mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedAverage.KEY);
				if(mSpeedValue == null)
				{
					Log.logErrorNoUi("ERROR: "+getClass().getName()+", no StatisticValueSpeedAverage instance!");
					return;
				}
			}

			if(mSpeedValue.isValid() && mSpeedValue.getFloatValue() > 0)
			{
				// Seconds per km times 1000: 12 km/h gives 300 s, stored as 300000.
				mUpdateValueInt = (int) (36000 / mSpeedValue.getFloatValue() * SCALE);
			}
			else
			{
				// Zero makes getFromatedValue() return UNKNOWN_VALUE_STRING.
				mUpdateValueInt = 0;
			}

			valueChanged();
		}

		public override string getFromatedValue()
		{
			int sec_all = mUpdateValueInt/1000;
			if(sec_all > 0)
			{
				int sec = sec_all % 60;
				string sec_str = java.lang.StringJava.valueOf(sec);
				string sec_format = (sec < 10) ? "0" + sec_str : sec_str;

				return java.lang.StringJava.valueOf(sec_all/60) + ":" + sec_format;
			}

			return UNKNOWN_VALUE_STRING;
		}
	}
}
