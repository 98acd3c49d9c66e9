/*
 * Converts an x, y coordinate into values returned as a double array.
 */
namespace pelvabex.location {
	public interface ICoordinateConverter {
		double[] convertCoordinate ( double x, double y );
	}
}
