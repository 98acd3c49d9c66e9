/*
 * A POI fixed to the camera category, which reports its position as a single point built from
 * longitude first, then latitude.
 */
using shared.valderen.geometry;
using shared.valderen.location;
using Point2d = valderen.clustering.Point2d;
namespace shared.valderen.mapobject.importer.veltetro
{ 
public class CamPoi : Poi, IObjectWithCoordinate
{
  public CamPoi(string name, Coordinate coord)
    : base(name, OsmCategories.getInstance().GENERAL_CAMERA.getCategory(), coord)
  {
  }
  
  public virtual Point2d[] getPoints()
  {
    return new Point2d[]{new Point2d(getPosition().getCoordinate().getLongitude(),getPosition().getCoordinate().getLatitude())};
  }
}
}
