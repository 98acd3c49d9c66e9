/*
 * Derives a maximum pace for the current-track menu layer from the speed-max statistic. update
 * inverts that speed into a scaled int, and getFromatedValue shows it as minutes:seconds. The
 * speed value is looked up by key in the constructor and again in update while the reference stays
 * null. If it is still missing, update returns without calling valueChanged.
 */
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the maximum pace of the current activity
	/// </summary>
	public class StatisticValuePaceMax : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueMaxPace_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMaxPace_Desc;

		public const int SCALE = 100; // scale of pace value before cast to int

		public float mNewValue;
		public float mOldValue;

		public AStatisticValue mPaceValue;

		// current gain of pace
		public float mCurrentGain;

		private void initMembers()
		{
			mNewValue = UNDEFINED_FLOAT;
			mOldValue = UNDEFINED_FLOAT;

			mPaceValue = null;

			mCurrentGain = UNDEFINED_FLOAT;
		}

		public StatisticValuePaceMax(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_max.svg", MENU_LAYER_CURRENT_TRACK)
		{
			initMembers();

			KEY = _key;

			// Only logs when this key is below StatisticValuePace.KEY; construction continues
			// either way.
			if(KEY < StatisticValuePace.KEY)
			{
				Log.logErrorNoUi("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "+NAME);
			}

			mPaceValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedMax.KEY);
		}

		public override void update(ILocation _location, int state)
		{
			if(mPaceValue == null)
			{
				mPaceValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedMax.KEY);
				if(mPaceValue == null)
				{
					Log.logErrorNoUi("ERROR: "+getClass().getName()+", no StatisticValuePace instance!");

					return;
				}
			}

			if(mPaceValue.isValid() && mPaceValue.getFloatValue() > 0)
			{
				// Pace is 36000 divided by speed, then scaled by 100: a speed of 20 gives 1800 and
				// then 180000, which formats as 3:00.
				mCurrentGain = 36000/mPaceValue.getFloatValue();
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
			int sec_all = mUpdateValueInt/1000;
			if(sec_all > 0)
			{
				int sec = sec_all % 60;
				string sec_str = java.lang.StringJava.valueOf(sec);
				// Seconds are zero-padded, so 7 becomes 07, while minutes are not padded.
				string sec_format = (sec < 10) ? "0" + sec_str : sec_str;

				return java.lang.StringJava.valueOf(sec_all/60) + ":" + sec_format;
			}

			return UNKNOWN_VALUE_STRING;
		}
	}
}
