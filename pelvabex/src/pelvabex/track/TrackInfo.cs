/*
 * Receives a position update as a coordinate through setPos.
 */
using shared.valderen.location;

namespace pelvabex.track {

	public interface TrackInfo {


		void setPos(Coordinate location);
	}
}
