/*
 * Clamps latitude to the range -90 to 90 and wraps longitude back into range by one turn.
 */
namespace valderen {
namespace location {

public class LocationUtils : java.lang.ObjectJava {

		public static double normalizeLatitude(double lat){
			if (lat < -90) {
				lat = -90D;
			} else if (lat > 90D) {
				lat = 90D;
			}
			return lat;
		}
		
		public static double normalizeLongitude(double lon){
			// Shifts by 360 at most once, so 190 becomes -170 but 540 only reaches 180.
			if( lon < -180 ){
				lon += 360;
			} else if( lon > 180 ){
				lon -= 360;
			}
			return lon;
		}

	}
}
}
