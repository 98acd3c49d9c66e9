/*
 * Compares points of interest, or collections of them, by name only.
 */
using shared.valderen.mapobject;
using java.lang;
namespace shared.valderen.mapobject
{
	public class PoiUtil:MapObject
	{
		internal PoiUtil()
		{
		}
		public static bool arePoisEqualByName(Poi poi1, Poi poi2)
		{
			if (poi1 == null || poi2 == null)
			{
				return false;
			}
			// A POI without a name never counts as equal, not even to another POI without a name.
			if (poi1.getName() == null || poi2.getName() == null)
			{
				return false;
			}
			return poi1.getName().Equals(poi2.getName());
		}
		public static bool arePoisEqualByName(PoiCollection pois1, PoiCollection pois2)
		{
			if (pois1 == null || pois2 == null)
			{
				return false;
			}
			// Collections must match position by position, so the same names in a different order
			// compare as unequal.
			if (pois1.getPois().size() != pois2.getPois().size())
			{
				return false;
			}
			for (int i = 0; i < pois1.getPois().size(); i++)
			{
				if (!arePoisEqualByName(pois1.getPois().get(i), pois2.getPois().get(i)))
				{
					return false;
				}
			}
			return true;
		}
	}
}
