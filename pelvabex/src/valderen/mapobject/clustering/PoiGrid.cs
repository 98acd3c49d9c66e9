/*
 * Indexes points in a spatial hash, with each point stored in a list keyed by its cell: the floor
 * of latitude and longitude divided by the spacing. Neighbour queries build a GridRange over the
 * square of plus or minus the distance around a coordinate, walk its cells with moveNext, and
 * filter the candidates by exact distance. Cell lists freed by removeAllElements are pooled, and
 * getReusablePoiVector hands them out again, both for new cells and for query results, which the
 * caller then owns. Entries keep the cells of the spacing in force when they were added, so the
 * grid is emptied before the spacing changes.
 */
using System;
using java.lang;
using java.util;
using valderen.location;
using pelvabex.location;
using pelvabex.util;

namespace valderen.mapobject.clustering {

public class PoiGrid : ObjectJava {
	/// <summary>
	/// Cell size in coordinate units, the same units the 360 and 180 caps in
	/// getGridRangeForLocation assume.
	/// </summary>
	public double mGridSpacing;
  public HashMap<PoiGrid.GridPosition, VectorNS<Poi>> mPoiTable;
  /// <summary>
  /// Pool of emptied cell lists, filled by removeAllElements and drained by getReusablePoiVector.
  /// </summary>
  public VectorNS<VectorNS<Poi>> mReusablePoiVectors = new VectorNS<VectorNS<Poi>>();

  /// <summary>
  /// Cell indices; GridRange changes its currentPosition in place, which is only used for lookups
  /// and never stored as a key.
  /// </summary>
  public class GridPosition : ObjectJava {
    public int lat, lon;
    public GridPosition() {
    }

    public GridPosition(int lat, int lon) {
      this.lat = lat;
      this.lon = lon;
    }

    /// <summary>
    /// Cells (3,5) and (5,3) share hash 6; Equals tells them apart.
    /// </summary>
    public override int hashCode() {
      return lat ^ lon;
    }

	  public override int GetHashCode() {
		return hashCode();
	}

	  public override bool Equals(object obj) {
      return ((GridPosition)obj).lat == lat && ((GridPosition)obj).lon == lon;
    }
  }

  /// <summary>
  /// Walks latRange rows of lonRange cells each, starting at upperLeft, the lowest indices, and
  /// moving up in lon and then in lat.
  /// </summary>
  public class GridRange : ObjectJava {
    public GridPosition upperLeft;
    public int lonRange, latRange;
    public GridPosition currentPosition;
    public int lonRangePosition;
    public int latRangePosition;

    public GridRange() {
      initMembers();
    }

    private void initMembers() {
      lonRangePosition = -1;
      latRangePosition = -1;	
    }

    /// <summary>
    /// The value -1 marks the walk as not started. With lonRange 3 and latRange 2, the cells
    /// relative to upperLeft are (0,0), (0,1), (0,2), (1,0), (1,1), (1,2), and the seventh call
    /// returns false, so 6 cells are visited. lonRangePosition counts down the cells left in the
    /// current row.
    /// </summary>
    public virtual bool moveNext() {
      bool retVal = true;

      if (lonRangePosition == -1) {
        lonRangePosition = lonRange;
        latRangePosition = latRange;
        currentPosition = new GridPosition(upperLeft.lat, upperLeft.lon);        
      } else {
        lonRangePosition--;
        if (lonRangePosition > 0) {
          currentPosition.lon++;
        } else {
          lonRangePosition = lonRange;
          latRangePosition--;
          currentPosition.lon = upperLeft.lon;
          currentPosition.lat++;

          if (latRangePosition <= 0) {
            retVal = false;
          }

        }
      }

      return retVal;
    }

    public virtual GridPosition getCurrentPosition() {
      return currentPosition;
    }
  }

  
  public PoiGrid(double gridSpacing) :this(gridSpacing, null) {
    
  }

  public PoiGrid(double gridSpacing, VectorNS<Poi> pois) {

    mGridSpacing = gridSpacing;
    
    mPoiTable = new HashMap<PoiGrid.GridPosition, VectorNS<Poi>>();
    
    if (pois != null) {
      foreach (var poi in pois) {
        addPoi(poi);
      }
    }
  }

  public virtual double getGridSpacing() {
    return mGridSpacing;
  }

  public virtual void setGridSpacing(double gridSpacing) {
    mGridSpacing = gridSpacing;
  }

  /// <summary>
  /// Takes the first pooled list, or a new one when the pool is empty.
  /// </summary>
  public virtual VectorNS<Poi> getReusablePoiVector() {
	  VectorNS<Poi> retVal = null;
	  if (mReusablePoiVectors.size() > 0) {
      retVal = mReusablePoiVectors.elementAt(0);
      mReusablePoiVectors.removeElementAt(0);
    } else {
      retVal = new VectorNS<Poi>();
    }
	  return retVal;
  }

  /// <summary>
  /// The cell comes from the point's current position, and the list for an unused cell is created
  /// on demand.
  /// </summary>
  public virtual void addPoi(Poi poi) {
    GridPosition gridPos = getGridPositionForLocation(poi.getPosition().getCoordinate().getLatitude(),
                                                             poi.getPosition().getCoordinate().getLongitude());
    VectorNS<Poi> gridPois = mPoiTable.get(gridPos);

    if (gridPois == null) {
      gridPois = getReusablePoiVector();

      mPoiTable.put(gridPos, gridPois);
    }

    gridPois.addElement(poi);

  }

  public virtual void addPois(VectorNS<Poi> pois) {
    if (pois != null) {
      foreach (var poi in pois) {
        addPoi(poi);
      }
    }
  }                       

  /// <summary>
  /// The point must still have the position it had when added; otherwise another cell is searched
  /// and nothing is removed. Emptied cell lists stay in the table.
  /// </summary>
  public virtual void removePoi(Poi poi) {
    GridPosition gridPos = getGridPositionForLocation(poi.getPosition().getCoordinate().getLatitude(), poi.getPosition().getCoordinate().getLongitude());
    VectorNS<Poi> gridPois = (VectorNS<Poi>)mPoiTable.get(gridPos);
    if (gridPois != null) {
      gridPois.removeElement(poi);
    }
  }

  public virtual void removePois(VectorNS<Poi> pois) {
    if (pois != null) {
      foreach (var poi in pois) {
        removePoi(poi);
      }
    }
  }

  /// <summary>
  /// Filters by distanceWithoutAltitude and keeps every entry in range, including one that is the
  /// query point itself.
  /// </summary>
  public virtual VectorNS<Poi> getPoisWithinRange(Coordinate coord, double distance) {
	  VectorNS<Poi> poisWithinRange= getReusablePoiVector();
    if (coord != null) {
      GridRange gridRange = getGridRangeForLocation(coord, distance);

      while (gridRange.moveNext()) {

        VectorNS<Poi> poisInGrid = mPoiTable.get(gridRange.getCurrentPosition());

        if (poisInGrid != null) {

          foreach (var poi in poisInGrid) {
            if (coord.distanceWithoutAltitude(poi.getPosition().getCoordinate()) <= distance) {
              poisWithinRange.addElement(poi);
            }
          }
        }
      }
    }
    return poisWithinRange;
  }

  /// <summary>
  /// Example: (10, 20) and (10.3, 19.6) give 0.3 + 0.4 = 0.7.
  /// </summary>
  public static double manhattenDistance(Coordinate coord1, Coordinate coord2) {
    return MathJava.abs(coord1.getLatitude() - coord2.getLatitude()) +
           MathJava.abs(coord1.getLongitude() - coord2.getLongitude());
  }

  /// <summary>
  /// Filters the square of cells down to a diamond by this sum of differences, and leaves out the
  /// query object itself by reference, not by UUID.
  /// </summary>
  public virtual VectorNS<Poi> getPoisWithinRange(Poi poi, double distance) {
	  VectorNS<Poi> poisWithinRange= getReusablePoiVector();
    if (poi != null) {
      Coordinate coord = poi.getPosition().getCoordinate();
      GridRange gridRange = getGridRangeForLocation(coord, distance);

      while (gridRange.moveNext()) {
        VectorNS<Poi> poisInGrid = mPoiTable.get(gridRange.getCurrentPosition());

        if (poisInGrid != null) {
          foreach (var tempPoi in poisInGrid) {
            if (manhattenDistance(poi.getPosition().getCoordinate(), tempPoi.getPosition().getCoordinate()) <= distance &&
                    poi != tempPoi) {
              poisWithinRange.addElement(tempPoi);
            }
          }
        }
      }
    }
    return poisWithinRange;
  }

  public virtual MapObject getNearestPoiWithinRange(Poi poi, double distance) {
    return getNearestPoiWithinRange(poi, distance, false);
  }
  
  /// <summary>
  /// The strict &lt; keeps the first entry found in scan order when distances tie. The query object
  /// is skipped by reference, and with sameCategory set, only entries with an equal category number
  /// count.
  /// </summary>
  public virtual Poi getNearestPoiWithinRange(Poi poi, double distance, bool sameCategory) {
    Poi nearestPoi = null;
    double nearestDistance = double.MaxValue;
    if (poi != null) {
      Coordinate coord = poi.getPosition().getCoordinate();
      GridRange gridRange = getGridRangeForLocation(coord, distance);

      while (gridRange.moveNext()) {
        VectorNS<Poi> poisInGrid = mPoiTable.get(gridRange.getCurrentPosition());

        if (poisInGrid != null) {
          foreach (var tempPoi in poisInGrid) {
            if (poi != tempPoi && (!sameCategory || poi.getCategory() == tempPoi.getCategory())) {
              var currentDistance = manhattenDistance(coord, tempPoi.getPosition().getCoordinate());
              if (currentDistance < nearestDistance &&
                  currentDistance <= distance) {
                nearestDistance = currentDistance;
                nearestPoi = tempPoi;
              }
            }
          }
        }
      }
    }
    return nearestPoi;
  }
  
  /// <summary>
  /// Example: spacing 0.5 and latitude 47.3 give floor(94.6) = 94. Any negative index is clamped to
  /// 0, so those positions share index 0.
  /// </summary>
  public virtual GridPosition getGridPositionForLocation(double latitude, double longitude) {
    GridPosition gridPos = new GridPosition();
    
  	latitude = LocationUtils.normalizeLatitude(latitude);
  	longitude = LocationUtils.normalizeLongitude(longitude);

    gridPos.lat  = (int)MathJava.floor(latitude / mGridSpacing);
    gridPos.lon  = (int)MathJava.floor(longitude / mGridSpacing);
    
    if (gridPos.lat < 0) gridPos.lat = 0;
    if (gridPos.lon < 0) gridPos.lon = 0;
    
    return gridPos;
  }
  
  public virtual GridRange getGridRangeForLocation(Coordinate coord, double distance) {
    GridRange gridRange = new GridRange();
    if (coord != null) {
      double minLat = LocationUtils.normalizeLatitude(coord.getLatitude() - distance);
      double maxLat = LocationUtils.normalizeLatitude(coord.getLatitude() + distance);
      double minLon = LocationUtils.normalizeLongitude(coord.getLongitude() - distance);
      double maxLon = LocationUtils.normalizeLongitude(coord.getLongitude() + distance);

      gridRange.upperLeft = getGridPositionForLocation(minLat, minLon);

      // Spans are capped at a full 360 by 180 so huge distances cannot request more cells than the
      // world has. One extra cell covers edges that fall partway inside cells. For example, a span
      // of 1.0 with a spacing of 0.5 gives 3 cells.
      gridRange.lonRange = (int)MathJava.ceil(MathJava.min(360d, maxLon - minLon) / mGridSpacing) + 1;
      gridRange.latRange = (int)MathJava.ceil(MathJava.min(180d, maxLat - minLat) / mGridSpacing) + 1;
    }
    return gridRange;
  }
  
  /// <summary>
  /// Collects every entry into a pooled vector; the order follows the table's iteration.
  /// </summary>
  public virtual VectorNS<Poi> getAllPois() {
    VectorNS<Poi> pois = getReusablePoiVector();
    foreach (VectorNS<Poi> poisAtGridPosition in mPoiTable.values()) {
      foreach (var poi in poisAtGridPosition) {
        pois.addElement(poi);
      }
    }
    
    return pois;
  }
  
  /// <summary>
  /// Gives null for a cell that never held an entry.
  /// </summary>
  public virtual VectorNS<Poi> getGridPois(int lat, int lon) {
    GridPosition gridPos = new GridPosition();
    gridPos.lat = lat;
    gridPos.lon = lon;
    
    return mPoiTable.get(gridPos);
  }
  
  /// <summary>
  /// Each cell list is emptied and pooled before the table is cleared, so later additions reuse the
  /// lists.
  /// </summary>
  public virtual void removeAllElements() {
    foreach (var poisAtGridPosition in mPoiTable.values()) {
      if (poisAtGridPosition != null) {
		    poisAtGridPosition.removeAllElements();
		    mReusablePoiVectors.addElement(poisAtGridPosition);
		    
      }
    }
	mPoiTable.clear();
  }
  
  /// <summary>
  /// Scans any given collection instead of the grid, and skips entries by UUID instead of by
  /// reference.
  /// </summary>
  public static Poi getNearestPoi(Poi poi, Iterable<Poi> pois, double maxDistance, bool sameCategory) {
    Poi nearestPoi = null;
    double nearestDistance = double.MaxValue;
    if (poi != null && pois != null) {
      double currentDistance;
      foreach (var poiTemp in pois) {
        if (!poi.getUuid().Equals(poiTemp.getUuid()) &&
            (!sameCategory || poi.getCategory() == poiTemp.getCategory()) ) {
          currentDistance = manhattenDistance(poi.getPosition().getCoordinate(),
              poiTemp.getPosition().getCoordinate());
          if (currentDistance < nearestDistance && 
              currentDistance <= maxDistance) {
            nearestDistance = currentDistance;
            nearestPoi = poiTemp;
          }
        }
      }
    }
    return nearestPoi;
  }

}
}
