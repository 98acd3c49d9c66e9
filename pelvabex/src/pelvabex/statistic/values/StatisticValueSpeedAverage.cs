using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the average speed of the recording track.
	/// </summary>
	public class StatisticValueSpeedAverage : AStatisticValue
	{
		public const int SCALE = 10; // scale of speed value before cast to int; speed is <unit/h> eg. , kmh
		public const int WINDOWSIZE = 3600*5; // 5 hours

		/// <summary>
		/// Each constructor overwrites this static with the key it is given.
		/// </summary>
		public static int KEY = -3000000;

		public static string NAME = shared.valderen.lang.StringTable.mValueAvgSpeed_Name;

		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueAvgSpeed_Desc;

		public int mKeySpeed;

		public IStatisticProvider mStatisticProvider;

		private void initMembers()
		{
			mKeySpeed = UNDEFINED;

			mStatisticProvider = null;
		}

		public StatisticValueSpeedAverage(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_avg.svg", MENU_LAYER_CURRENT_TRACK)
		{
			initMembers();

			KEY = _key;

			mStatisticProvider = StatisticProvider.getInstance();

			mKeySpeed = StatisticValueSpeed.KEY;

			// Logs only. This value is expected to come after StatisticValueSpeed in key order.
			if(KEY < mKeySpeed)
			{
				Log.logError("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "+NAME);
			}
		}

		public override void update(ILocation _location, int state)
		{
			IStatisticProvider provider = StatisticProvider.getInstance();
			Track recordTrack = Application.getInstance().getTrack().getRecordingTrackApp();

			// With no recording track, the previous value is kept but valueChanged() still fires.
			if(recordTrack != null)
			{
				// The track speed is truncated to int. With SCALE 10, a stored 123 shows as
				// "12.3".
				mUpdateValueInt = (int) recordTrack.mTrackStatistic.getTrackSpeed(false);
			}

			valueChanged();
		}

		/// <summary>
		/// Will triggered by the value changed call. This sets the update text set and the event state defining the ui representation state.
		/// </summary>
		public override string getFromatedValue()
		{
			string stveValue="";

			// UNDEFINED must be checked before formatting so it never shows as a number.
			if(mUpdateValueInt == UNDEFINED)
			{
				stveValue = UNKNOWN_VALUE_STRING;
			}
			else
			{
				// Zero and negative values both show as "0.0".
				stveValue = (mUpdateValueInt > 0 ? java.lang.StringJava.valueOf(mUpdateValueInt/((float)SCALE)) : "0.0");
			}

			return stveValue;
		}

		public override int getIntValue()
		{
			// UNDEFINED is reported as 0 so it does not leak as a number.
			if(mUpdateValueInt == UNDEFINED)
				return 0;

			return base.getIntValue();
		}

		public override float getFloatValue()
		{
			if(mUpdateValueInt != UNDEFINED)
				return base.getFloatValue();

			return 0;
		}

		public override void reset()
		{
			base.reset();
		}

		public override int getInitDefaultPriority()
		{
			return 16;
		}
	}
}
