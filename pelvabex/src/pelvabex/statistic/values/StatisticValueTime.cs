using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Time since the statistic was started, without its pauses, in seconds. StatisticProvider's
	/// timer updates it once a second with AVAILABLE, and with PAUSE when the recording pauses.
	/// </summary>
	public class StatisticValueTime : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueTime_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueTime_Desc;

		/// <summary>
		/// Milliseconds counted so far, and the time of the last tick (0 while paused).
		/// </summary>
		public long mElapsedMs;
		public long mLastTick;

		public StatisticValueTime(int _key)
			: base(_key, NAME, DESCRIPTION, "statistic_time.svg", MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state)
		{
			long now = System.SystemJava.currentTimeMillis();
			if (state == AVAILABLE)
			{
				if (mLastTick > 0 && now > mLastTick)
				{
					mElapsedMs += now - mLastTick;
				}
				mLastTick = now;
				mUpdateValueInt = (int) (mElapsedMs / 1000);
			}
			else if (state == PAUSE)
			{
				// The time until the next tick after the pause is not counted.
				mLastTick = 0;
			}

			valueChanged();
		}

		public override string getFromatedValue()
		{
			if (mUpdateValueInt == UNDEFINED)
				return UNKNOWN_VALUE_STRING;
			return formatSeconds(mUpdateValueInt);
		}

		/// <summary>
		/// h:mm:ss, e.g. 3725 gives "1:02:05".
		/// </summary>
		public static string formatSeconds(long seconds)
		{
			long min = (seconds / 60) % 60;
			long sec = seconds % 60;
			return (seconds / 3600) + ":" + (min < 10 ? "0" : "") + min + ":" + (sec < 10 ? "0" : "") + sec;
		}

		public override void reset()
		{
			base.reset();
			mElapsedMs = 0;
			mLastTick = 0;
		}

		public override int getInitDefaultPriority()
		{
			return 30;
		}

		public override bool getInitDefaultEnlargement()
		{
			return true;
		}
	}
}
