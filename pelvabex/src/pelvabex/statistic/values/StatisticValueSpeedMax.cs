using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the highest current speed since the statistic was reset.
	/// </summary>
	public class StatisticValueSpeedMax : AStatisticValue
	{
		public static int KEY = -3000000;

		public static string NAME = shared.valderen.lang.StringTable.mValueMaxSpeed_Name;

		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueMaxSpeed_Desc;

		public const int SCALE = 10; // scale of speed value before cast to int; speed is <unit/h> eg. , kmh

		public AStatisticValue mSpeedValue;

		public StatisticValueSpeedMax(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed_max.svg", MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;

			// Logs only. This value reads StatisticValueSpeed, which must be updated first.
			if(KEY < StatisticValueSpeed.KEY)
			{
				Log.logError("EEROR: StatisticValue has a dependence to another value but has a false position in the vector! : "+NAME);
			}

			mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeed.KEY);
		}

		public override void update(ILocation _location, int state)
		{
			if (mSpeedValue == null)
			{
				mSpeedValue = StatisticProvider.getInstance().getStatistcValue(StatisticValueSpeed.KEY);
				if (mSpeedValue == null)
					return;
			}

			// Both values share SCALE 10, so the stored ints compare directly.
			int speed = mSpeedValue.mUpdateValueInt;
			if (mSpeedValue.isValid() && speed != UNDEFINED && (mUpdateValueInt == UNDEFINED || speed > mUpdateValueInt))
			{
				mUpdateValueInt = speed;
			}

			valueChanged();
		}

		public override int getInitDefaultPriority()
		{
			return 16;
		}
	}
}
