/*
 * Computes the maximum pace shown on the opened-track menu layer from the speed-max statistic,
 * which it reads through StatisticProvider by StatisticValueSpeedMax.KEY. update converts that
 * speed into a scaled pace int and signals valueChanged. getFromatedValue turns the int into a
 * minutes:seconds string.
 */
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the maximum pace of the opened track
	/// </summary>
	public class StatisticValuePaceMaxOpenedTrack : AStatisticValue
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

		public StatisticValuePaceMaxOpenedTrack(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_max.svg", MENU_LAYER_OPENED_TRACK)
		{
			initMembers();

			// Writing the static KEY here means every reader of
			// StatisticValuePaceMaxOpenedTrack.KEY sees the key passed to the most recent
			// constructor.
			KEY = _key;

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
				// The constructor lookup can yield null, so it is retried on each update until
				// found.
				mPaceValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeedMax.KEY);
				if(mPaceValue == null)
				{
					Log.logErrorNoUi("ERROR: "+getClass().getName()+", no StatisticValuePace instance!");

					return;
				}
			}

			if(mPaceValue.isValid() && mPaceValue.getFloatValue() > 0)
			{
				mCurrentGain = 36000/mPaceValue.getFloatValue();
				mUpdateValueInt = (int) (mCurrentGain*SCALE);
			}
			else
			{
				// A zero result makes getFromatedValue return UNKNOWN_VALUE_STRING, since 0/1000
				// is not above zero.
				mUpdateValueInt = 0;
			}

			valueChanged();
		}

		public override string getFromatedValue()
		{
			// Worked case: a speed of 40 gives 36000/40 = 900, stored as 90000, so sec_all is 90
			// and the text is 1:30.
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
