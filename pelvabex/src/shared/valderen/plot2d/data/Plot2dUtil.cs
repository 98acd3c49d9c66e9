/*
 * Turns a track's packed graph values into a filled height-profile plot element, with distance on
 * x and altitude on y.
 */
using shared.valderen.plot2d.data;
using shared.valderen.geometry;
using shared.valderen.util;
using shared.valderen;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.plot2d.data
{
public class Plot2dUtil : java.lang.ObjectJava
{
	public static Plot2dElementDefinition fromTrack(shared.valderen.track.Track track)
	{
		var points = toHeightProfilePoints(track);
		var graphElement = new Plot2dElementDefinition("H\u00f6he", points.toArray<Point2d>(new Point2d[points.size()]));

		// The x axis is labelled in km with scale 1/1000; setScale also recomputes the x axis
		// digit count.
		graphElement.getAxisX().setUnit("km").setScale(1/1000d);
		graphElement.getAxisY().setUnit("m");

		// This works only because the constructor already called calcEndValue for y; the start is
		// floored from the lowest altitude.
		graphElement.getAxisY().calcStartValue(graphElement.getMinY());

		graphElement.getStyle().setFill(true);
		graphElement.setColor(0x0000ff);

		return graphElement;
	}

	/**
	 * @param track
	 *
	 * @return vector of Point2d(len, alt)
	 */
	public static VectorNS<Point2d> toHeightProfilePoints(shared.valderen.track.Track track)
	{
		var profilePts = new VectorNS<Point2d>();
	    var ptc = track.mGraph.size();

	    for (var j = 0; j < ptc; j++)
	    {
	        // Each entry packs distance and altitude into one int, which TrackUtil unpacks.
	        int packedPoint = (int)(java.lang.Integer)track.mGraph.get(j);
	        int len = pelvabex.track.TrackUtil.toLen(packedPoint);
	        int alt = pelvabex.track.TrackUtil.toAlt(packedPoint);
	        profilePts.add(new Point2d(len, alt));
	    }

    	return profilePts;
	}
}
}
