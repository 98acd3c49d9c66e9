using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Shows the current speed of the recording, from the speed of each GPS fix.
	/// </summary>
	public class StatisticValueSpeed : AStatisticValue
	{
		public const int SCALE = 10; // scale of speed value before cast to int; speed is <unit/h> eg. , kmh

		public static int KEY = -3000000;

		public static string NAME = shared.valderen.lang.StringTable.mValueCurSpeed_Name;

		public static string DESCRIPTION = shared.valderen.lang.StringTable.mValueCurSpeed_Desc;

		public StatisticValueSpeed(int _key)
			: base(_key, NAME, DESCRIPTION, SCALE, "statistic_speed.svg", MENU_LAYER_CURRENT_TRACK)
		{
			KEY = _key;
		}

		/// <summary>
		/// The fix's speed is in m/s; a fix without speed (negative) keeps the last value.
		/// </summary>
		public override void update(ILocation _location, int state)
		{
			if (_location != null)
			{
				float speed = _location.getSpeed();
				if (!java.lang.FloatJava.isNaN(speed) && speed >= 0)
				{
					// m/s times 3.6 gives km/h, times SCALE 10: 2.5 m/s gives 90, shown as "9.0".
					mUpdateValueInt = (int) (speed * 3.6f * SCALE);
				}
			}

			valueChanged();
		}

		public override int getInitDefaultPriority()
		{
			return 20;
		}

		public override bool getInitDefaultEnlargement()
		{
			return true;
		}
	}
}
