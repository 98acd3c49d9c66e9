/*
 * Computes the smaller angle in degrees between two compass headings.
 */
using java.lang;

namespace shared.valderen.location
{
	public class CompassUtil : ObjectJava
	{
		public static int minAngle(int a1, int a2)
		{
			int deg = a1 - a2;
			deg = deg < 0 ? deg * - 1 : deg;
			// Differences over 180 take the other way round: 350 and 10 give 340, then 20.
			deg = deg > 180 ? 360 - deg : deg;
			
			return deg;
			
		}//EM
	}//EOC
}//OMS
