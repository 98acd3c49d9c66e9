/*
 * Shared base for POI sources that loads POIs for an area around a map centre and decides when
 * that area must be loaded again. The coordinate-based getPois turns the screen size and the map's
 * metres-per-pixel factor into a bounding box. It remembers the centre and an overlap distance,
 * then hands the box to the subclass's abstract getPois. requiresReload compares a later centre
 * with the remembered one, and the changed flag lets subclasses force a reload.
 */
namespace pelvabex.poi
{
	using System;
	using shared.valderen.mapobject;
	using shared.valderen.util;
	using shared.valderen.location;
	using javax.microedition.midlet;

	using pelvabex.apps.common;
	using pelvabex.db;
	
	////////////////////////////////////////////////////////////////////////////////
	public abstract class PoiStorageBase : FileRecordEnumerationFactory
	{
		public Coordinate mCenterLocation;
		/// <summary>
		/// Distance the centre may move before a reload; 2000 until the first load, then a quarter
		/// of the computed radius.
		/// </summary>
		public int mOverlapDistance; // [m]
		public bool mChanged;

		private void  initMembers()
		{
			mOverlapDistance = 2000;
			mChanged = false;
		}
		
		protected PoiStorageBase(String displayName) : base(displayName)
		{
			initMembers();
		}
	
		////////////////////////////////////////////////////////////////////////////
		// decide if a reload is needed
		// by checking a moved maops section
		public virtual bool requiresReload(Coordinate centerLocation)
		{
			// True when no centre is remembered, when the centre moved at least mOverlapDistance,
			// or when the data changed.
			return distanceCheck(centerLocation) || mChanged;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual void  setChanged(bool f)
		{
			mChanged = f;
		}

		public double mLastPixel2MeterFactor;
		public virtual double getLastPixel2MeterFactor()
		{
			return mLastPixel2MeterFactor;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual bool getPois(bool isDetail, Coordinate centerLocation, VectorNS<java.lang.Integer> categories, PoiCollection wayPoints)
		{
			lock(this)
			{
				setChanged(false);
				
				const double latDivider = 0.009259259258;
				// Widens the longitude span by 1 / cos(latitude) so the box covers about the same
				// ground distance away from the equator; the latitude in radians is floored at
				// 0.001 before the cosine.
				double lonDivider = latDivider / MathJava.cos(MathJava.max(0.001, Math.Abs(centerLocation.getLatitude()) * Math.PI / 180.0));
				
				IApplication app = Application.getInstance();
				if (app != null)
				{
					IMap map = app.getMap();
					if (map != null)
					{
						float factor = map.getPixe2MeterFactor(); // m/pixel
						int clusterLevel = isDetail ? 0 : -1;
						
						// this does not cover the whole screen if starting from a corner pixel
						// so simply multiply by 2
						double radius = MathUtil.max(MIDlet.getScreenWidth(), MIDlet.getScreenHeight()) * factor;
						
						// The cast applies to radius before the division. E.g. a 480x800 screen at
						// 2 m/pixel gives radius 1600, overlap 400 and a final radius of 2000; a
						// radius below 1000 is raised to 1000.
						mOverlapDistance = (int) radius / 4; 
						
						radius += mOverlapDistance;
						if (radius < 1000)
						{
							radius = 1000;
						}
						
						mCenterLocation = centerLocation;
						
						double distLat = radius * latDivider / 1000.0;
						double distLon = radius * lonDivider / 1000.0;
						// Edges are clamped to ±89.9 latitude and ±179.9 longitude, so a box
						// reaching past a pole or the ±180 meridian is cut off, not wrapped.
						double latStart = limitLat(centerLocation.getLatitude() - distLat);
						double lonStart = limitLon(centerLocation.getLongitude() - distLon);
						double latEnd = limitLat(centerLocation.getLatitude() + distLat);
						double lonEnd = limitLon(centerLocation.getLongitude() + distLon);
						BoundingBox boundingBox = new BoundingBox(lonStart, latStart, lonEnd, latEnd);
						getPois(boundingBox, categories, clusterLevel, wayPoints);
						
						// Stored only on a successful load; without an application or a map the
						// method returns false and keeps the previous centre and factor.
						mLastPixel2MeterFactor = factor;
						return true;
					}
				}
				return false;
			}
		}
		
		////////////////////////////////////////////////////////////////////////////
		public abstract void getPois(BoundingBox boundingBox, VectorNS<java.lang.Integer> categories, int clusterLevel, PoiCollection wayPoints);
		
		////////////////////////////////////////////////////////////////////////////
		public virtual double limitLat(double lat)
		{
			if (lat < - 89.9)
			{
				return - 89.9;
			}
			if (lat > 89.9)
			{
				return 89.9;
			}
			return lat;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual double limitLon(double lon)
		{
			if (lon < - 179.9)
			{
				return - 179.9;
			}
			if (lon > 179.9)
			{
				return 179.9;
			}
			return lon;
		}
		
		////////////////////////////////////////////////////////////////////////////
		public virtual bool distanceCheck(Coordinate centerLocation)
		{
			// The distance is truncated to int before the comparison, and a missing centre on
			// either side counts as moved.
			if (mCenterLocation != null && centerLocation != null && (int) centerLocation.distance(mCenterLocation) < mOverlapDistance)
			{
				return false;
			}
			return true;
		}
	}
}
