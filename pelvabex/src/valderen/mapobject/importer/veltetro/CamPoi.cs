/*
 * A camera point of interest whose category is fixed to the general camera category. getPoints
 * returns its position as one point, longitude as x and latitude as y.
 */
using valderen.mapobject;
using pelvabex.location;
using valderen.clustering;

namespace valderen.mapobject.importer.veltetro
{
    public class CamPoi : Poi, IObjectWithCoordinate
    {
	public CamPoi(string name, Coordinate coord) : base(name, valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_CAMERA.getCategory(), coord)
	{
	}

	public virtual Point2d[] getPoints()
	{
	    return new Point2d[] {new Point2d(this.getPosition().getCoordinate().getLongitude(), this.getPosition().getCoordinate().getLatitude())};
	}
    }

}
