// Stands in for the JSR-179 listener a location provider reports fixes and state changes to;
// on a desktop computer no provider exists (see LocationProvider), so it is never called.
namespace javax.microedition.location
{
	public abstract class LocationListener
	{
		public abstract void locationUpdated(LocationProvider provider, Location location);

		public abstract void providerStateChanged(LocationProvider provider, int newState);
	}
}
