/*
 * Converts between a Coordinate and int x/y points, with a prescale and an opaque projection
 * state.
 */
using shared.valderen.location;

namespace pelvabex.location {
    public interface IMinimalMapProjection {
        int[] toXyPoint(Coordinate point);

        Coordinate toCoordinate(int x, int y);

        int getPreScale();

        object getProjectionState();
    }
}
