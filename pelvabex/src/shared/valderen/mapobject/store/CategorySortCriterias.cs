/*
 * A singleton table that maps OSM category ids to sort criteria. The constructor builds the
 * criteria from the OsmCategories categories and indexes them by category id. Any id that is not
 * in the table falls back to a default criterion with a null category and the value 99.
 */
using java.lang;
using shared.valderen.mapobject.importer;
using java.util;
using shared.valderen.mapobject;
using CategorySortCriteria = valderen.mapobject.store.CategorySortCriteria;
namespace shared.valderen.mapobject.store
{
	using Integer = java.lang.Integer;
	
		public class CategorySortCriterias:ObjectJava
	{
		internal CategorySortCriterias()
		{
			initMembers();
			shared.valderen.mapobject.importer.OsmCategories cats = shared.valderen.mapobject.importer.OsmCategories.getInstance();
			// The map is keyed by category id, so if two entries share an id, only the later one
			// remains.
			CategorySortCriteria[] criterias2 = new CategorySortCriteria[]{new CategorySortCriteria(cats.NATURAL_PEAK, 1, 0, true), new CategorySortCriteria(cats.TOURISM_ALPINE_HUT, 2, 0, true), new CategorySortCriteria(cats.PLACE_CAPITAL, 2, 0, true), new CategorySortCriteria(cats.PLACE_CITY, 10, 1000, true), new CategorySortCriteria(cats.GENERAL_CAMERA, 15, 0, false), new CategorySortCriteria(cats.PLACE_TOWN, 18, 500, true), new CategorySortCriteria(cats.PLACE_VILLAGE, 18, 100, true), new CategorySortCriteria(cats.AMENITY_BAR, 20, 50), new CategorySortCriteria(cats.AMENITY_BIERGARTEN, 20, 50), new CategorySortCriteria(cats.AMENITY_CAFE, 20, 50), new CategorySortCriteria(cats.AMENITY_FAST_FOOD, 20, 50), new CategorySortCriteria(cats.AMENITY_ICE_CREAM, 20, 50), new CategorySortCriteria(cats.AMENITY_NIGHTCLUB, 20, 50), new CategorySortCriteria(cats.AMENITY_PUB_BAR, 20, 50), new CategorySortCriteria(cats.AMENITY_RESTAURANT, 20, 50), new CategorySortCriteria(cats.AMENITY_THEATER, 21, 50), new CategorySortCriteria(cats.AMENITY_CINEMA, 21, 50), new CategorySortCriteria(cats.AMENITY_ATM, 22, 50), new CategorySortCriteria(cats.AMENITY_BUS_STATION, 23, 50), new CategorySortCriteria(cats.AMENITY_FUEL, 23, 50), new CategorySortCriteria(cats.AMENITY_HOSPITAL, 23, 50), new CategorySortCriteria(cats.AMENITY_TAXI, 23, 50), new CategorySortCriteria(cats.AMENITY_TOILETS, 24, 25)};
			byOsmCategoryId = new HashMap<Integer, CategorySortCriteria>();
			for (int i = 0; i < criterias2.Length; i++)
			{
				CategorySortCriteria crit = criterias2[i];
				// The key is the numeric id taken from the category object, which is the same int
				// that get(int) receives.
				byOsmCategoryId.put((Integer) crit.getCategory().getCategory(), crit);
			}
		
		}
		
		/// <summary>
		/// Built once during type initialization, so OsmCategories.getInstance must already work at
		/// that point.
		/// </summary>
		public static  CategorySortCriterias INSTANCE = new CategorySortCriterias();


		
		public HashMap<Integer, CategorySortCriteria> byOsmCategoryId;
		public CategorySortCriteria defaultCriteria;

		private void  initMembers()
		{
			// The fallback for every category that is not listed.
			defaultCriteria = new CategorySortCriteria(null, 99, 0, false);
		}
		
		public virtual CategorySortCriteria get(int osmCategory)
		{
			// A missing id returns defaultCriteria, never null.
			CategorySortCriteria result = byOsmCategoryId.get((Integer)osmCategory);
			if (result == null)
			{
				return defaultCriteria;
			}
			return result;
		}
		public virtual CategorySortCriteria get(MapObject poi)
		{
			// Looks up the criterion by the object's category id.
			return get(poi.getCategory());
		}
	}

	
	
	
}
