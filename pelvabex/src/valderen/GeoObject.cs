/*
 * GeoObject is a stateless base class. GeoPoint adds a coordinate and an integer pixel position.
 */
namespace valderen {
namespace mapobject {
public class GeoObject : java.lang.ObjectJava {
    public GeoObject() {
}
}

public class GeoPoint : GeoObject {
	public pelvabex.location.Coordinate mCoordinate;
	/// <summary>
	/// No constructor sets the pixel fields, so they stay 0 until assigned.
	/// </summary>
	public int mPixelPosX;
	public int mPixelPosY;

	public GeoPoint() {
		mCoordinate = null;
	}

	public GeoPoint(pelvabex.location.Coordinate coordinate) {
		mCoordinate = coordinate;
	}

	public GeoPoint(double latitude, double longitude, float altitude) {
		// Creates a fresh Coordinate from the three values.
		mCoordinate = new pelvabex.location.Coordinate(latitude, longitude, altitude);
	}

	public virtual pelvabex.location.Coordinate getCoordinate() {
		return mCoordinate;
	}

	public virtual void setCoordinate(pelvabex.location.Coordinate coordinate) {
		this.mCoordinate = coordinate;
	}
}

}
}
