/*
 * Registers a slope entry on the opened-track menu layer whose value never changes: update does
 * nothing and both numeric getters return 0.
 */
using shared.valderen.location;

namespace pelvabex.statistic.values
{
	/// <summary>
	/// Slope value placeholder; it provides no value yet.
	/// </summary>
	public class StatisticValueSlopeAverage : AStatisticValue
	{
		public static int KEY = -3000000;

		public static string NAME = "Absolute Slope";

		public static string DESCRIPTION = "The absolute slope value shows the current slope in degree";

		public StatisticValueSlopeAverage(int _key)
			: base(_key, NAME, DESCRIPTION, MENU_LAYER_OPENED_TRACK)
		{
		}

		public override void update(ILocation _location, int state)
		{}

		public override string getFromatedValue()
		{
			// Returns null instead of UNKNOWN_VALUE_STRING.
			return null;
		}

		public override int getIntValue()
		{
			return 0;
		}

		public override float getFloatValue()
		{
			return 0;
		}
	}
}
