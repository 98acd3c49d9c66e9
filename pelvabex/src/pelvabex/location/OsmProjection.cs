using System;
using shared.valderen.location;

namespace pelvabex.location
{
	/// <summary>
	/// The spherical Mercator projection of OSM tile maps ("OSM,zoom"). Projected x is the
	/// longitude, projected y the Mercator latitude in degrees; the reference section spans the
	/// tile grid of the zoom level, so the linear mapping of the base class places every tile.
	/// HD maps draw the same grid at a higher pixel density.
	/// </summary>
	public class OsmProjection : MapProjectionBase
	{
		public int mZoomLevel;
		public bool mHd;

		public OsmProjection(string[] parameters, ReferenceSection[] reference_sections) : base(reference_sections)
		{
			if (parameters != null && parameters.Length > 1)
			{
				mZoomLevel = java.lang.IntegerJava.parseInt(System.StringEx.trim(parameters[1]));
			}
			init();
		}

		public OsmProjection(int zoom_level, ReferenceSection[] reference_sections, bool hd) : base(reference_sections)
		{
			mZoomLevel = zoom_level;
			mHd = hd;
			init();
		}

		public virtual bool isHd()
		{
			return mHd;
		}

		public virtual int getZoomLevel()
		{
			return mZoomLevel;
		}

		public override double[] ll2xy(double lat, double lon)
		{
			double latRad = lat * System.Math.PI / 180;
			double y = System.Math.Log(System.Math.Tan(System.Math.PI / 4 + latRad / 2)) * 180 / System.Math.PI;
			return new double[] { lon, y };
		}

		public override double[] xy2ll(double E, double N)
		{
			double lat = (2 * System.Math.Atan(System.Math.Exp(N * System.Math.PI / 180)) - System.Math.PI / 2) * 180 / System.Math.PI;
			return new double[] { lat, E };
		}
	}
}
