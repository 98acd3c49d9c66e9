/*
 * Filters and orders map objects for a search by a score built from category priority, distance to
 * the search position and whether the name contains the search term. A table maps category ids to
 * CategorySortCriteria, and categories not in it use a default rule with priority 99, no cutoff
 * and no boost. sort scores every object with calcScore, drops those scored below 0, and sorts the
 * rest from highest to lowest score. calcScore writes its result into each object, so the scores
 * from the last sort stay on the objects.
 */
using System;
using shared.valderen.mapobject;
using shared.valderen.util;

namespace valderen.mapobject.store
{
	using OsmCategories = shared.valderen.mapobject.importer.OsmCategories;
	using Coordinate = shared.valderen.location.Coordinate;
	using IComparator = shared.valderen.util.IComparator;
	
	public class PoiSorter:java.lang.ObjectJava
	{
		public java.util.HashMap<java.lang.Integer, CategorySortCriteria> mCategorySortCriteria;
		public CategorySortCriteria mDefaultCriteria;
		
		public PoiSorter()
		{
			// The default rule has no category and is never put in the table; calcScore falls back
			// to it on a miss.
			mDefaultCriteria = new CategorySortCriteria((OsmCategories.OsmCategory) null, 99, 0d, false);
			mCategorySortCriteria = new java.util.HashMap<java.lang.Integer, CategorySortCriteria>();
			
			shared.valderen.util.VectorNS<CategorySortCriteria> criterias = new shared.valderen.util.VectorNS<CategorySortCriteria>();
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().NATURAL_PEAK, 1, 0d, true));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().TOURISM_ALPINE_HUT, 2, 0d, true));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().PLACE_CAPITAL, 2, 0d, true));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().PLACE_CITY, 10, 1000d, true));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().GENERAL_CAMERA, 15, 0d, false));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().PLACE_TOWN, 18, 500d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().PLACE_VILLAGE, 18, 100d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_BAR, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_BIERGARTEN, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_CAFE, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_FAST_FOOD, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_ICE_CREAM, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_NIGHTCLUB, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_PUB_BAR, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_RESTAURANT, 20, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_THEATER, 21, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_CINEMA, 21, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_ATM, 22, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_BUS_STATION, 23, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_FUEL, 23, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_HOSPITAL, 23, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_TAXI, 23, 50d));
			criterias.addElement(new CategorySortCriteria(OsmCategories.getInstance().AMENITY_TOILETS, 24, 25d));
			setCategorySortCriterias(criterias);
		}
		
		/// <summary>
		/// Replaces the whole table; if two rules share a category id, the later one wins.
		/// </summary>
		public virtual void setCategorySortCriterias(shared.valderen.util.VectorNS<CategorySortCriteria> categorySortCriterias)
		{
			mCategorySortCriteria.clear();
			foreach (CategorySortCriteria criteria in categorySortCriterias)
			{
				// Keyed by the category's integer id, matching poi.getCategory() in calcScore.
				mCategorySortCriteria.put((java.lang.Integer) criteria.getCategory().getCategory(), criteria);
			}
		}
		
		public virtual shared.valderen.util.VectorNS<MapObject> sort(shared.valderen.util.VectorNS<MapObject> pois, Coordinate searchPosition, System.String searchTerm)
		{
			shared.valderen.util.VectorNS<MapObject> retVal = new shared.valderen.util.VectorNS<MapObject>();
			if (pois != null)
			{
				foreach (MapObject poi in pois)
				{
					calcScore(poi, searchPosition, searchTerm);
					// Objects that aren't Poi keep score 0 and stay in the result; only POIs
					// beyond their cutoff get -1 and are dropped.
					if (poi.getScore() >= 0f)
					{
						retVal.add(poi);
					}
				}
				retVal.sort(new PoiScoreSorter());
			}
			return retVal;
		}
		
		public virtual void calcScore(MapObject poi, Coordinate searchPosition, System.String searchTerm)
		{
			poi.setScore(0f);
			if (poi is Poi)
			{
				CategorySortCriteria criteria = mCategorySortCriteria.get((java.lang.Integer) poi.getCategory());
				if (criteria == null)
				{
					criteria = mDefaultCriteria;
				}
				
				double distance = 0d;
				// Without a search position, distance stays 0, so every cutoff passes and distance
				// adds nothing to the ranking.
				if (searchPosition != null)
				{
					distance = ((Poi) poi).getPosition().getCoordinate().distanceWithoutAltitude(searchPosition);
				}
				
				// Example: PLACE_CITY has cutoff 1000, so a city is kept up to 1,000,000 in the
				// units distanceWithoutAltitude returns.
				if (criteria.getDistanceCutoffThreshold() <= 0d || distance <= criteria.getDistanceCutoffThreshold() * 1000d)
				{
					// searchTerm is not lower-cased here, so callers pass it in lower case; an
					// empty term matches every named POI because IndexOf returns 0.
					bool nameMatches = poi.getName() != null && poi.getName().ToLower().IndexOf(searchTerm) > -1;
					// Score tiers: a name match with boost adds 100000, a match adds 10000, and
					// each priority step below 100 adds 100. Distance takes 10 per Earth radius off
					// 10 * pi, so closer POIs score higher when the rest is equal. Priority 1 gives 9900; the
					// default 99 gives 100.
					double score = (Math.PI - distance / 6371000d) * 10d;
					score += (100 - criteria.getPriority()) * 100d;
					score += nameMatches ? 10000d : 0d;
					score += nameMatches && criteria.isPriorityBoost() ? 100000d : 0d;
					// float keeps about seven significant digits, so at boosted scores near 120000
					// very small distance differences can round together.
					poi.setScore((float) score);
					return;
				}
				poi.setScore(-1f);
			}
		}
		
		public class PoiScoreSorter : java.lang.ObjectJava, IComparator
		{
			public virtual int compare(System.Object o1, System.Object o2)
			{
				MapObject first = (MapObject) o1;
				MapObject second = (MapObject) o2;
				// The arguments are reversed so higher scores come first.
				return java.lang.DoubleJava.compare(second.getScore(), first.getScore());
			}
		}
	}
}
