using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the average speed of the opened track.
	/// </summary>
	public class StatisticValueSpeedAverageOpenedTrack : AStatisticValue
	{
		public static int KEY = -3000000;

		public static string NAME = shared.valderen.lang.StringTable.mValueAvgSpeed_Name;

		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueAvgSpeed_Desc;

		public const int SCALE = 10; // scale of speed value before cast to int; speed is <unit/h> eg. , kmh

		public StatisticValueSpeedAverageOpenedTrack(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_avg.svg", MENU_LAYER_OPENED_TRACK)
		{
			KEY = _key;
		}

		public override void update(ILocation _location, int state)
		{
			// The value is read once, while still UNDEFINED, and then kept until reset().
			if(mUpdateValueInt == UNDEFINED)
			{
				Track openedTrack = Application.getInstance().getTrack().getOpenedTrackApp();

				if(openedTrack != null)
				{
					// km/h times ten, as getTrackSpeed gives it.
					mUpdateValueInt = (int) openedTrack.mTrackStatistic.getTrackSpeed(false);
				}
			}

			valueChanged();
		}

		public override int getInitDefaultPriority()
		{
			return 16;
		}
	}
}
