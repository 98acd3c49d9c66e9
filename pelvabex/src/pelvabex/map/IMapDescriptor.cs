/*
 * Describes a map: its content id, an isOsmMap flag, conversion from coordinate to xy and back, a
 * pixel-to-meter factor, and flags for demo mode, overview levels and 3D.
 */
using pelvabex.location;
using pelvabex.license;

namespace pelvabex.map {

	public interface IMapDescriptor {
		ContentId getContentId();
		bool isOsmMap();
		int[] toXyPoint(Coordinate point, int[] result);
		Coordinate toCoordinate(int x, int y);
		bool shouldDisableDemoMode();
		bool shouldBlockOverviewMapLevels();
		bool is3dAllowed();
		double getPixel2MeterFactor();
	}

}
