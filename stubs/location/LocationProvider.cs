// Stands in for the JSR-179 location provider of a phone's GPS. A desktop computer has no
// location method, so getInstance finds no provider (null, as the API answers when none meets
// the criteria) and the special altitude filter is not offered.
namespace javax.microedition.location
{
	public abstract class LocationProvider
	{
		public const int AVAILABLE = 1;
		public const int TEMPORARILY_UNAVAILABLE = 2;
		public const int OUT_OF_SERVICE = 3;

		/// <summary>
		/// Set by the application when distances are to be worked out by itself rather than by the
		/// provider.
		/// </summary>
		public static bool mLocalDistanceCalculationEnforced;

		public static LocationProvider getInstance(Criteria criteria)
		{
			return null;
		}

		public static bool canSpecialFilter()
		{
			return false;
		}

		public abstract int getState();

		/// <param name="interval">seconds between updates, -1 for the provider's default</param>
		public abstract void setLocationListener(LocationListener listener, int interval, int timeout, int maxAge);

		public abstract void reset();

		public abstract void enableSpecialFilter(bool enable);

		public abstract bool isSpecialFilterEnabled();
	}
}
