/*
 * Fetches POIs from an online REST service and keeps the last search and its result as a one-entry
 * cache. getPois first asks getLastResult whether the cached result can answer the new search.
 * Only on a miss does it call the endpoint and replace the cache; either way it adds the POIs
 * inside the box. getLastPois and willRequireNetAccess read that cache, while getRecords always
 * queries the service by key.
 */
namespace pelvabex.poi
{
	using System;
	using shared.valderen.io;
	using shared.valderen.location;
	using shared.valderen.mapobject;
	using shared.valderen.util;
	using shared.valderen.web;
	using shared.valderen.web.dto;
using pelvabex.util;
using valderen.mapobject;

	////////////////////////////////////////////////////////////////////////////////
	public class PoiStorageNet : PoiStorageBase
	{
		public RestEndPoint<PoiDto> mPoisRestEndPoint;
		public VectorNS<PoiDto> mLastPois;
		public PoiSearchDto mLastPoiSearchDto;
		
		public class PoiProviderUrlFunction : IFunction0<String>
		{
			public PoiProviderUrlFunction()
			{
			}

			public virtual System.String getValue()
			{
				// The provider URL is looked up each time the function is evaluated, not fixed
				// when the endpoint is built.
				return ServerUrlManager.getInstance().getUrl(ServerUrlManager.PoiProvider);
			}
		}

		private void  initMembers()
		{
			mPoisRestEndPoint = new RestEndPoint<PoiDto>(new PoiProviderUrlFunction(), (java.lang.Class) typeof(PoiDto));
		}
		
		public PoiStorageNet()
			: base("Online")
		{
			initMembers();
		}

		public virtual bool isRangeSimilar(double v1, double v2, double x1, double x2, double maxAllowedRelativeDiff)
		{
			// Compares both endpoints relative to the shorter span, e.g. 10–20 against 11–21 gives
			// a span of 10 and differences of 0.1 and 0.1, which is similar under 0.2. A
			// zero-width span makes the ratios infinite or NaN, so the check then fails.
			double min = MathJava.min(MathJava.abs(v2 - v1), MathJava.abs(x2 - x1));
			double rd1 = MathJava.abs(v1 - x1) / min;
			double rd2 = MathJava.abs(v2 - x2) / min;
			
			return rd1 < maxAllowedRelativeDiff && rd2 < maxAllowedRelativeDiff;
		}
		
		public virtual bool isBoundingBoxSimilar(BoundingBox b1, BoundingBox b2, double maxAllowedRelativeDiff)
		{
			return isRangeSimilar(b1.getLatStart(), b1.getLatEnd(), b2.getLatStart(), b2.getLatEnd(), maxAllowedRelativeDiff)
				&& isRangeSimilar(b1.getLonStart(), b1.getLonEnd(), b2.getLonStart(), b2.getLonEnd(), maxAllowedRelativeDiff);
		}
		
		public virtual void getLastPois(PoiCollection retWayPoints, VectorNS<java.lang.Integer> categories)
		{
			// Filters the cached list by category only, with no bounding-box check; nothing is
			// added before the first search has run.
			int[] categoryIDs = CollectionHelper.toIntArray(categories);
			
			VectorNS<PoiDto> pois = mLastPois;
			if (pois != null)
			{
				foreach (PoiDto poiDto in pois)
				{
					if (CollectionHelper.isInArray(categoryIDs, poiDto.getCategory()))
					{
						retWayPoints.addPoi(Poi2PoiDtoConverter.convert(poiDto));
					}
				}
			}
		}

		public virtual bool willRequireNetAccess(BoundingBox boundingBox, VectorNS<java.lang.Integer> categories, int clusterLevel)
		{
			// Returns true when no cached result exists, that is when network access is needed.
			return getLastResult(new PoiSearchDto(clusterLevel, boundingBox, categories)) == null;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual VectorNS<PoiDto> getLastResult(PoiSearchDto searchDto)
		{
			if (mLastPoiSearchDto != null && mLastPois != null)
			{
				// The cache answers only if the box differs by under 20% on both axes, the cluster
				// level matches, and the category sets pass the subset check.
				if (!isBoundingBoxSimilar(searchDto.getBoundingBox(), mLastPoiSearchDto.getBoundingBox(), 0.2))
				{
					return null;
				}
				if (searchDto.getClusterlevel() != mLastPoiSearchDto.getClusterlevel())
				{
					return null;
				}
				if (!CollectionHelper.isSubSetOf(mLastPoiSearchDto.getCategories(), searchDto.getCategories()))
				{
					return null;
				}
				// Equal counts return the cached list itself; otherwise a new filtered list keeps
				// only the requested categories.
				if (searchDto.getCategories().Length == mLastPoiSearchDto.getCategories().Length)
				{
					return mLastPois;
				}
				return filterPois(mLastPois, searchDto.getCategories());
			}

			return null;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual VectorNS<PoiDto> filterPois(VectorNS<PoiDto> pois, int[] categories)
		{
			VectorNS<PoiDto> filteredPois = new VectorNS<PoiDto>();
			
			if (pois != null)
			{
				foreach (PoiDto poiDto in pois)
				{
					if (CollectionHelper.isInArray(categories, poiDto.getCategory()))
					{
						filteredPois.addElement(poiDto);
					}
				}
			}
			
			return filteredPois;
		}

		////////////////////////////////////////////////////////////////////////////
		public override void getPois(BoundingBox boundingBox, VectorNS<java.lang.Integer> categories, int clusterLevel, PoiCollection wayPoints)
		{
			PoiSearchDto searchDto = new PoiSearchDto(clusterLevel, boundingBox, categories);
			VectorNS<PoiDto> pois = getLastResult(searchDto);
			if (pois == null)
			{
				pois =
					mPoisRestEndPoint.getCollection<PoiSearchDto>(searchDto);
				// The cache is replaced on every network fetch, so only the most recent search is
				// kept.
				mLastPoiSearchDto = searchDto;
				mLastPois = pois;
			}
			
			// A null collection only fills the cache. The box check is still needed because a
			// cached result may cover a slightly different box.
			if (wayPoints != null)
			{
				foreach (PoiDto poiDto in pois)
				{
					if (boundingBox.containsLocation(new Coordinate(poiDto.getLatitude(), poiDto.getLongitue(), 0.0f)))
					{
						wayPoints.addPoi(Poi2PoiDtoConverter.convert(poiDto));
					}
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual VectorNS<MapObject> convert(VectorNS<PoiDto> poiDtos)
		{
			VectorNS<MapObject> mapObjects = new VectorNS<MapObject>();

			foreach (PoiDto poiDto in poiDtos)
			{
				mapObjects.addElement(Poi2PoiDtoConverter.convert(poiDto));
			}
			return mapObjects;
		}

		////////////////////////////////////////////////////////////////////////////
		public override pelvabex.db.FileRecordEnumeration getRecords(String key)
		{
			// A key search always goes to the service, with the key lower-cased by the current
			// culture, and skips the cache; it reuses PoiStorage's enumeration over the converted
			// objects.
			return new PoiStorage.MapObjectEnumeration(convert(mPoisRestEndPoint.getCollection<PoiSearchDto>(new PoiSearchDto(key.ToLower()))));
		}
	}
}
