/*
 * Turns the average speed statistic into a pace reading for the opened-track menu layer. Each
 * update looks up the speed-average value through StatisticProvider, inverts it into a scaled int,
 * and getFromatedValue renders that int as minutes and seconds. The speed value is fetched in the
 * constructor and fetched again in update while the reference is still null.
 */
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Value which shows the average pace of the opened track only.
	/// </summary>
	public class StatisticValuePaceAverageOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueAvgPace_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueAvgPace_Desc;

		public const int SCALE = 100; // scale of pace value before cast to int
		public const int WINDOWSIZE = 3600*5; // 5 hours

		public AStatisticValue mPaceValue;

		public float mCurrentGain;

		private void initMembers()
		{
			mPaceValue = null;

			mCurrentGain = UNDEFINED_FLOAT;
		}

		public StatisticValuePaceAverageOpenedTrack(int _key)
			: base(_key, NAME, DESCRIPTION, "statistic_speed_avg.svg", MENU_LAYER_OPENED_TRACK)
		{
			initMembers();

			// KEY is static, so this assignment sets the key seen through
			// StatisticValuePaceAverageOpenedTrack.KEY for every instance.
			KEY = _key;

			if(KEY < StatisticValuePaceAverage.KEY)
			{
				Log.logErrorNoUi("ERROR: "+getClass().getName()+", current Key is smaller than StatisticValuePace! "+KEY);
			}

			mPaceValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedAverage.KEY);
		}

		public override void update(ILocation _location, int state)
		{
			if(mPaceValue == null)
			{
				mPaceValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedAverage.KEY);
				if(mPaceValue == null)
				{
					Log.logErrorNoUi("ERROR: "+getClass().getName()+", no StatisticValuePace instance!");

					return;
				}
			}

			if(mPaceValue.isValid() && mPaceValue.getFloatValue() > 0)
			{
				// The guard above keeps this from dividing by zero; a speed reading of 10 gives a
				// gain of 3600 and a stored int of 360000.
				mCurrentGain = 36000/mPaceValue.getFloatValue();

				// calculate the pace average
				mUpdateValueInt = (int) (mCurrentGain*SCALE);
			}
			else
			{
				mUpdateValueInt = 0;
			}

			valueChanged();
		}

		public override string getFromatedValue()
		{
			// Dividing by 1000 turns 360000 into 360, shown as 6:00; stored values below 1000,
			// including the 0 set for an invalid speed, show UNKNOWN_VALUE_STRING.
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

		public override int getIntValue()
		{
			return 0;
		}

		public override float getFloatValue()
		{
			return 0;
		}

		public override void reset()
		{
		}
	}
}
