/*
 * Receives location updates together with their provider, and reports an int priority.
 */
namespace pelvabex.location {

	public interface ILocationListener {

		void locationUpdated(LocationProvider provider, ILocation location);

		int getPriority();

	}
}
