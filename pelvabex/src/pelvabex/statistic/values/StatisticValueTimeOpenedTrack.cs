/*
 * Reads the opened track's duration from its track statistic and shows it in the same h:mm:ss form
 * that StatisticValueTime uses for the running time.
 */
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Duration of the opened track in seconds, read once while the value is UNDEFINED.
	/// </summary>
	public class StatisticValueTimeOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;
		public static string NAME = shared.valderen.lang.StringTable.mValueTime_Name;
		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueTime_Desc;

		public StatisticValueTimeOpenedTrack(int _key)
			: base(_key, NAME, DESCRIPTION, "statistic_time.svg", CATEGORY_TRACKINFO)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state)
		{
			// Without an opened track the value stays UNDEFINED, so a later update tries again.
			if (mUpdateValueInt == UNDEFINED)
			{
				Track track = Application.getInstance().getTrack().getOpenedTrackApp();
				if (track != null)
				{
					mUpdateValueInt = (int) track.mTrackStatistic.getTrackDurationSeconds();
				}
			}

			// valueChanged runs on every update, even when the value was already read.
			valueChanged();
		}

		public override string getFromatedValue()
		{
			// An unread duration shows UNKNOWN_VALUE_STRING rather than formatting the UNDEFINED
			// number.
			if (mUpdateValueInt == UNDEFINED)
				return UNKNOWN_VALUE_STRING;
			return StatisticValueTime.formatSeconds(mUpdateValueInt);
		}

		public override int getInitDefaultPriority()
		{
			return 30;
		}
	}
}
