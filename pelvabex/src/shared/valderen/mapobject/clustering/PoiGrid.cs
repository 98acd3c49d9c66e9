using System;
using java.lang;

using shared.valderen.location;
using shared.valderen.util;

namespace shared.valderen.mapobject.clustering
{
	/// <summary>
	/// Stores POIs in a grid.
	/// Latitude and longitude fall inside cells whose size is given by the grid spacing in degrees. Each object belongs to one cell.
	/// </summary>
	public class PoiGrid:ObjectJava
	{
		/// <summary>
		/// Class for holding a grid position
		/// </summary>
		public class GridPosition:ObjectJava
		{
			/// <summary> The latitude grid position </summary>
			public int lat;

			/// <summary> The longitude grid position </summary>
			public int lon;

			/// <summary>
			/// Create an instance of <seealso cref="GridPosition"/>.
			/// </summary>
			public GridPosition()
			{
			}

			/// <summary>
			/// Create an instance of <seealso cref="GridPosition"/>.
			/// </summary>
			/// <param name="lat"> the latitude </param>
			/// <param name="lon"> the longitude </param>
			public GridPosition(int lat, int lon)
			{
				this.lat = lat;
				this.lon = lon;
			}

			/// <summary>
			/// own hashcode method
			/// </summary>
			/// <returns> a hashcode for the pair of longitude and latitude </returns>
			public override int hashCode()
			{
				// Cells with the same XOR value share a hash bucket, e.g. (1,2) and (2,1); Equals
				// still tells them apart.
				return lat ^ lon;
			}

			/// <summary>
			/// Hashcode method.
			/// </summary>
			/// <returns> a hashcode for the pair of longitude and latitude </returns>
			public override int GetHashCode()
			{
				return hashCode();
			}

			/// <summary>
			/// own equals method
			/// </summary>
			/// <param name="obj"> the object to compare </param>
			/// <returns> true if the latitude and longitude are identical </returns>
			public override bool Equals(object obj)
			{
			    // The cast assumes obj is a GridPosition; the table only ever compares
			    // GridPosition keys.
			    return lat == ((GridPosition)obj).lat &&
						lon == ((GridPosition)obj).lon;
			}
		}

		/// <summary>
		/// Class holding information about a range in the grid.
		/// </summary>
		public class GridRange:ObjectJava
		{
			/// <summary> Start position of radius </summary>
			public GridPosition upperLeft;

			/// <summary> Longitude range </summary>
			public int lonRange;

			/// <summary> Latitude range </summary>
			public int latRange;

			/// <summary> Holds position for grid iterator </summary>
			public GridPosition currentPosition;

			/// <summary> Holds position for longitude range iterator </summary>
			public int lonRangePosition;

			/// <summary> Holds position for latitude range iterator </summary>
			public int latRangePosition;


			/// <summary>
			/// Create an instance of <seealso cref="GridRange"/>.
			/// </summary>
			public GridRange()
			{
				initMembers();
			}

			/// <summary>
			/// Init members
			/// </summary>
			private void initMembers()
			{
				// must be -1 on start
				lonRangePosition = -1;
				latRangePosition = -1;
			}

			/// <summary>
			/// Calculates the next grid iteration position.
			/// </summary>
			/// <returns> true if there is a next grid iteration position or false
			/// if all iteration positions have been walked through. </returns>
			public virtual bool moveNext()
			{
				bool ret = true;

				// A fresh range starts at -1, so the first call only sets the start cell at
				// upperLeft and counters to the full range widths; no cell has been returned yet
				// at that point.
				if (lonRangePosition == -1)
				{
					lonRangePosition = lonRange;
					latRangePosition = latRange;
					currentPosition = new GridPosition(upperLeft.lat, upperLeft.lon);
				}
				else
				{
					lonRangePosition--;
					// The counter counts down from lonRange, so a row yields lonRange cells only
					// when lonRange is at least 1; with lonRange 0 or 1 each row holds just the
					// upperLeft column.
					if (lonRangePosition > 0)
					{
						currentPosition.lon++;
					}
					else
					{
						lonRangePosition = lonRange;
						latRangePosition--;
						currentPosition.lon = upperLeft.lon;
						currentPosition.lat++;

						// Rows run while latRangePosition stays above zero, so latRange rows are
						// visited. Example: latRange 2, lonRange 3 gives cells
						// (0,0),(0,1),(0,2),(1,0),(1,1),(1,2), then false.
						if (latRangePosition <= 0)
						{
							ret = false;
						}
					}
				}
				return ret;
			}

			/// <summary>
			/// Provides the current grid position.
			/// </summary>
			/// <returns> current grid position </returns>
			public virtual GridPosition getCurrentPosition()
			{
				return currentPosition;
			}
		}

		/// <summary> can be tuned for performance </summary>
		public double mGridSpacing;

		/// <summary> holds POIs </summary>
		public java.util.HashMap<GridPosition, VectorNS<Poi>> mPoiTable;

		/// <summary> holds POI vectors which should be reused when all POIs of the grid should be removed</summary>
		public VectorNS<VectorNS<Poi>> mReusablePoiVectors = new VectorNS<VectorNS<Poi>>();

		/// <summary>
		/// POI constructor
		/// </summary>
		/// <param name="gridSpacing"> the distance between grid lines </param>
		public PoiGrid(double gridSpacing):this(gridSpacing, null)
		{
		}

		/// <summary>
		/// POI constructor
		/// </summary>
		/// <param name="gridSpacing"> the spacing of the grid in degree latitude/longitude; for performance </param>
		/// <param name="pois"> the pois to be stored </param>
		public PoiGrid(double gridSpacing, VectorNS<Poi> pois)
		{
			mGridSpacing = gridSpacing;

			// init table
			mPoiTable = new java.util.HashMap<GridPosition, VectorNS<Poi>>();

			// add elements
			if (pois != null)
			{
				foreach (Poi poi in pois)
				{
					addPoi(poi);
				}
			}
		}

		/// <summary>
		/// Provides the grid size.
		/// </summary>
		/// <returns> the grid size in degrees </returns>
		public virtual double getGridSpacing()
		{
			return mGridSpacing;
		}

		/// <summary>
		/// Sets the grid size in degrees.
		/// </summary>
		/// <param name="gridSpacing"> the grid size in degrees </param>
		public virtual void setGridSpacing(double gridSpacing)
		{
			mGridSpacing = gridSpacing;
		}

		/// <summary>
		/// Gets a reusable POI vector from the internal pool
		/// </summary>
		/// <returns> a reusable POI vector </returns>
		public virtual VectorNS<Poi> getReusablePoiVector()
		{
			VectorNS<Poi> @object = null;

			// Lists handed back by removeAllElements are taken first, so clearing and refilling
			// the grid allocates no new lists.
			if (mReusablePoiVectors.size() > 0)
			{
				@object = mReusablePoiVectors.elementAt(0);
				mReusablePoiVectors.removeElementAt(0);
			}
			else
			{
				@object = new VectorNS<Poi>();
			}

			return @object;
		}

		/// <summary>
		/// Adds a POI to the grid.
		/// </summary>
		/// <param name="poi"> POI to add </param>
		public virtual void addPoi(Poi poi)
		{
			GridPosition pos = getGridPositionForLocation(poi.getPosition().getCoordinate().getLatitude(), poi.getPosition().getCoordinate().getLongitude());

			VectorNS<Poi> list = mPoiTable.get(pos);
			if (list == null)
			{
				// A cell's list exists only from its first POI on; removePoi empties it but leaves
				// it in the table.
				list = getReusablePoiVector();
				mPoiTable.put(pos, list);
			}
			list.addElement(poi);
		}

		/// <summary>
		/// Adds POIs to the grid.
		/// </summary>
		/// <param name="pois"> POIs to add </param>
		public virtual void addPois(VectorNS<Poi> pois)
		{
			if (pois != null)
			{
				foreach (Poi poi in pois)
				{
					addPoi(poi);
				}
			}
		}

		/// <summary>
		/// Removes a POI from the grid.
		/// </summary>
		/// <param name="poi"> POI to remove </param>
		public virtual void removePoi(Poi poi)
		{
			GridPosition pos = getGridPositionForLocation(poi.getPosition().getCoordinate().getLatitude(), poi.getPosition().getCoordinate().getLongitude());

			VectorNS<Poi> list = mPoiTable.get(pos);
			if (list != null)
			{
				list.removeElement(poi);
			}
		}

		/// <summary>
		/// Removes POIs from grid.
		/// </summary>
		/// <param name="pois"> POIs to remove </param>
		public virtual void removePois(VectorNS<Poi> pois)
		{
			if (pois != null)
			{
				foreach (Poi poi in pois)
				{
					removePoi(poi);
				}
			}
		}

		/// <summary>
		/// Searches for POIs within the given distance of the given coordinate.
		/// </summary>
		/// <param name="coord"> center coordinate for the specified range </param>
		/// <param name="distance"> maximum distance of the POIs to the given coordinates in decimal degrees </param>
		/// <returns> Vector of POIs </returns>
		public virtual VectorNS<Poi> getPoisWithinRange(Coordinate coord, double distance)
		{
			// The result list comes from the pool as well, so a caller may get a list the grid
			// used before.
			VectorNS<Poi> pois = getReusablePoiVector();
			if (coord != null)
			{
				GridRange range = getGridRangeForLocation(coord, distance);

				while (range.moveNext())
				{
					VectorNS<Poi> rangepois = mPoiTable.get(range.getCurrentPosition());
					if (rangepois != null)
					{
						foreach (Poi poi in rangepois)
						{
							// The cell walk only narrows the search; this exact distance check
							// decides which POIs are returned.
							if (coord.distanceWithoutAltitude(poi.getPosition().getCoordinate()) <= distance)
							{
								pois.addElement(poi);
							}
						}
					}
				}
			}

			return pois;
		}

		/// <summary>
		/// Calculates the manhattendistance between the two specified locations.
		/// </summary>
		/// <param name="coord1"> first location </param>
		/// <param name="coord2"> second location </param>
		/// <returns> manhattendistance </returns>
		public static double manhattenDistance(Coordinate coord1, Coordinate coord2)
		{
			// Sum of absolute latitude and longitude differences in degrees. Example: (1,1) to
			// (2,3) gives 1 + 2 = 3.
			return MathJava.abs(coord1.getLatitude() - coord2.getLatitude()) + MathJava.abs(coord1.getLongitude() - coord2.getLongitude());
		}

		/// <summary>
		/// Searches for POIs within the given distance of the given POI.
		/// </summary>
		/// <param name="poi"> center POI for the specified range </param>
		/// <param name="distance"> maximum distance of the POIs to the given coordinates in decimal degrees </param>
		/// <returns> Vector of POIs </returns>
		public virtual VectorNS<Poi> getPoisWithinRange(Poi poi, double distance)
		{
			VectorNS<Poi> pois = getReusablePoiVector();
			if (poi != null)
			{
				Coordinate coord = poi.getPosition().getCoordinate();
				GridRange range = getGridRangeForLocation(coord, distance);

				while (range.moveNext())
				{
					VectorNS<Poi> rangepois = mPoiTable.get(range.getCurrentPosition());
					if (rangepois != null)
					{
						foreach (Poi poi2 in rangepois)
						{
							// Around a POI the Manhattan distance in degrees is used instead,
							// which is at least the straight distance, so this keeps fewer POIs
							// than a circle of the same radius.
							if (manhattenDistance(poi.getPosition().getCoordinate(), poi2.getPosition().getCoordinate()) <= distance)
							{
								// Comparison is by reference, so only the very same instance is
								// left out; another object at the same place is kept.
								if (poi != poi2)
								{
									pois.addElement(poi2);
								}
							}
						}
					}
				}
			}

			return pois;
		}

		/// <summary>
		/// Searches for the nearest poi.
		/// </summary>
		/// <param name="poi"> POI around which to find the nearest POI </param>
		/// <param name="distance"> maximum distance of the POIs to the given coordinates in decimal degrees </param>
		/// <returns> the nearest POI or null in case nothing found </returns>
		public virtual MapObject getNearestPoiWithinRange(Poi poi, double distance)
		{
			return getNearestPoiWithinRange(poi, distance, false);
		}

		/// <summary>
		/// Searches for the nearest poi.
		/// </summary>
		/// <param name="poi"> POI around which to find the nearest POI </param>
		/// <param name="distance"> maximum distance of the POIs to the given coordinates in decimal degrees </param>
		/// <param name="sameCategory"> true if the categories of the POIs should be identical, false otherwise </param>
		/// <returns> the nearest POI or null in case nothing found </returns>
		public virtual Poi getNearestPoiWithinRange(Poi poi, double distance, bool sameCategory)
		{
			Poi nearestPoi = null;
			// MaxValue means any POI within distance replaces it; if none qualifies, null is
			// returned.
			double minDistance = double.MaxValue;
			if (poi != null)
			{
				Coordinate coord = poi.getPosition().getCoordinate();
				GridRange range = getGridRangeForLocation(coord, distance);

				while (range.moveNext())
				{
					VectorNS<Poi> rangepois = mPoiTable.get(range.getCurrentPosition());
					if (rangepois != null)
					{
						foreach (Poi poi2 in rangepois)
						{
							// Comparison by reference skips only the given instance; the static
							// getNearestPoi skips by UUID instead.
							if (poi != poi2 && (!sameCategory || poi.getCategory() == poi2.getCategory()))
							{
								double tmpDistance = manhattenDistance(coord, poi2.getPosition().getCoordinate());
								// Strict less than keeps the first POI found when two are at the
								// same distance, so the cell walk order decides ties.
								if (tmpDistance < minDistance && tmpDistance <= distance)
								{
									minDistance = tmpDistance;
									nearestPoi = poi2;
								}
							}
						}
					}
				}
			}

			return nearestPoi;
		}

		/// <summary>
		/// Calculates the corresponding grid position for the given coordinates.
		/// </summary>
		/// <param name="latitude"> latitude </param>
		/// <param name="longitude"> longitude </param>
		/// <returns> the corresponding grid position for the given coordinates </returns>
		public virtual GridPosition getGridPositionForLocation(double latitude, double longitude)
		{
			GridPosition pos = new GridPosition();

			latitude = LocationUtils.normalizeLatitude(latitude);
			longitude = LocationUtils.normalizeLongitude(longitude);

			// Floor keeps cells half open, so a coordinate exactly on a grid line belongs to the
			// cell above it. Example: spacing 0.5, latitude 1.0 gives cell 2, latitude 0.99 gives
			// cell 1.
			pos.lat = (int) MathJava.floor(latitude / mGridSpacing);
			pos.lon = (int) MathJava.floor(longitude / mGridSpacing);

			// Negative indexes are clamped to 0, so every coordinate whose division falls below
			// zero shares cell 0 on that axis.
			if (pos.lat < 0)
			{
				pos.lat = 0;
			}
			if (pos.lon < 0)
			{
				pos.lon = 0;
			}

			return pos;
		}

		/// <summary>
		/// Calculates the corresponding upper left grid position and the amount of grid positions
		/// in latitude and longitude direction for the given coordinate and distance.
		/// </summary>
		/// <param name="coord"> center coordinate for the calculation </param>
		/// <param name="distance"> distance in degree for the calculation </param>
		/// <returns> a grid range wrapped in an <seealso cref="PoiGrid.GridRange"/> object </returns>
		public virtual GridRange getGridRangeForLocation(Coordinate coord, double distance)
		{
			GridRange range = new GridRange();
			if (coord != null)
			{
				double upperLeftLat = LocationUtils.normalizeLatitude(coord.getLatitude() - distance);
				double lowerRightLat = LocationUtils.normalizeLatitude(coord.getLatitude() + distance);
				double upperLeftLon = LocationUtils.normalizeLongitude(coord.getLongitude() - distance);
				double lowerRightLon = LocationUtils.normalizeLongitude(coord.getLongitude() + distance);

				// The upper left cell is taken from the lower latitude and lower longitude edge;
				// the iterator then walks towards higher latitude and longitude indexes.
				range.upperLeft = getGridPositionForLocation(upperLeftLat, upperLeftLon);
				// Width is taken from the normalized edges, capped at 360 and 180 degrees, and
				// rounded up to whole cells, plus one cell for edges that fall partway inside cells.
				// Example: spacing 0.5, lon 10.4 to 11.2 gives ceil(0.8/0.5)+1 = 3 columns, counted
				// from the cell of 10.4.
				range.lonRange = (int) MathJava.ceil(MathJava.min(360.0, (lowerRightLon - upperLeftLon))/mGridSpacing) + 1;
				range.latRange = (int) MathJava.ceil(MathJava.min(180.0, (lowerRightLat - upperLeftLat))/mGridSpacing) + 1;
			}

			return range;
		}

		/// <summary>
		/// Gets all POIs within the grid.
		/// </summary>
		/// <returns> contains all POIs within the grid </returns>
		public virtual VectorNS<Poi> getAllPois()
		{
			VectorNS<Poi> vResult = getReusablePoiVector();

			foreach (VectorNS<Poi> vPois in mPoiTable.values())
			{
				foreach (Poi poi in vPois)
				{
					vResult.addElement(poi);
				}
			}

			return vResult;
		}

		/// <summary>
		/// Gets all POIs within a specific grid point.
		/// </summary>
		/// <param name="lat"> latitude (grid point) </param>
		/// <param name="lon"> longitude (grid point) </param>
		/// <returns> the POIs of the grid point or null if there are none </returns>
		public virtual VectorNS<Poi> getGridPois(int lat, int lon)
		{
			GridPosition p = new GridPosition();

			p.lat = lat;
			p.lon = lon;

			// Returns the stored list itself, or null if the cell never held a POI; a cell emptied
			// by removePoi returns an empty list.
			return mPoiTable.get(p);
		}

		/// <summary>
		/// Removes all elements from the grid.
		/// </summary>
		public virtual void removeAllElements()
		{
			// Each emptied list goes to the pool before the table is cleared, so
			// getReusablePoiVector can hand it out again.
			foreach (VectorNS<Poi> pois in mPoiTable.values())
			{
				if (pois != null)
				{
					pois.removeAllElements();
					mReusablePoiVectors.addElement(pois);
				}
			}
			mPoiTable.clear();
		}

		/// <summary>
		/// Calculates the next nearest POI within a collection of POIs of a given reference POI.
		/// </summary>
		/// <param name="poi"> reference POI </param>
		/// <param name="pois"> collection of POIs </param>
		/// <param name="maxDistance"> the maximum distance of the POIs to the reference POI in decimal degrees </param>
		/// <param name="sameCategory"> true if the categories of the POIs should be identical, false otherwise </param>
		/// <returns> the POI from pois which has the smallest distance to poi </returns>
		public static Poi getNearestPoi(Poi poi, Iterable<Poi> pois, double maxDistance, bool sameCategory)
		{
			Poi nearestPoi = null;
			double minDistance = double.MaxValue;
			if (poi != null && pois != null)
			{
				foreach (Poi poi2 in pois)
				{
					// Here identity is by UUID, so a second object for the same POI is also
					// skipped.
					if (!poi.getUuid().Equals(poi2.getUuid()))
					{
						if (!sameCategory || poi.getCategory() == poi2.getCategory())
						{
							double tmpDistance = manhattenDistance(poi.getPosition().getCoordinate(), poi2.getPosition().getCoordinate());
							if (tmpDistance < minDistance && tmpDistance <= maxDistance)
							{
								minDistance = tmpDistance;
								nearestPoi = poi2;
							}
						}
					}
				}
			}

			return nearestPoi;
		}
	}
}
