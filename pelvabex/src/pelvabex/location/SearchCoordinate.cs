/*
 * Builds a SearchCoordinate from an existing coordinate through transferValues.
 */
using shared.valderen.location;

namespace pelvabex.location {
	public class SearchCoordinate:Coordinate {
		
		public SearchCoordinate(Coordinate c):base(true)
		{
			transferValues(c);
		}
	}
}
