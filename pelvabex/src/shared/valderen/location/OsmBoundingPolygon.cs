/*
 * Precomputes the OSM tile coordinates of a polygon's vertices and their tile bounding box for
 * each zoom level in a range, so that containment tests at any zoom in the range need no
 * projection of the vertices. Points come from a track or from a comma-separated list of
 * latitude,longitude numbers. init fills the box table for every zoom but stores vertices only
 * from BOUNDING_POLY_ZOOM up. contains checks the box first and, at those higher zooms, also runs
 * a point-in-polygon test. The tables are indexed by zoom minus zoomStart.
 */
using java.lang;
using shared.valderen.location;
using shared.valderen.track;
using java.util;
namespace shared.valderen.location
{
	public class OsmBoundingPolygon : ObjectJava
	{
		public const int BOUNDING_MIN_IDX = 0;

		public const int BOUNDING_MAX_IDX = 1;

		/// <summary>
		/// From this zoom up, polygon vertices are stored and tested. Below it, only the bounding
		/// box is used.
		/// </summary>
		public const int BOUNDING_POLY_ZOOM = 12;

		public const int BOUNDING_MIN_ZOOM = 7;
		public const int BOUNDING_MAX_ZOOM = 15;

		/// <summary>
		/// Indexed as [zoom - zoomStart][vertex]. Rows for zooms below BOUNDING_POLY_ZOOM are
		/// allocated but stay filled with nulls.
		/// </summary>
		public Point[][] polygonPoints;
		/// <summary>
		/// For each zoom, element 0 holds the minimum tile x and y and element 1 holds the maximum.
		/// </summary>
		public Point[][] boundingPoints;
		public int zoomStart;

		private void  initMembers()
		{
			zoomStart = 0;
		}
		public OsmBoundingPolygon(Track track)
		{
			initMembers();
			shared.valderen.util.VectorNS<TrackPoint> trackPoints = track.getTrackPoints();
			// A flat array of latitude, longitude pairs in track order, which is the layout init
			// expects.
			double[] points = new double[trackPoints.size() * 2];
			int size = trackPoints.size();
			int i = 0;
			int pos = 0;
			while (i < size)
			{
				Coordinate c = trackPoints.get(i);
				points[pos] = c.mLatitude;
				points[pos + 1] = c.mLongitude;
				i++;
				pos += 2;
			}
			init(points, BOUNDING_MIN_ZOOM, BOUNDING_MAX_ZOOM);
		}
			
		public OsmBoundingPolygon(System.String str)
		{
			initMembers();
			System.String[] parts = System.StringEx.split(str, ",");
			// At least four numbers, which is two points, are required, and each part must parse
			// as a double.
			if (parts.Length < 4)
			{
				throw new RuntimeException("BoundingBox: Invalid String \"" + str + "\"!");
			}
			double[] points = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				points[i] = java.lang.DoubleJava.valueOf(parts[i]);
			}
			init(points, BOUNDING_MIN_ZOOM, BOUNDING_MAX_ZOOM);
		}
		
		public virtual void  init(double[] points, int osmZoomStart, int osmZoomEnd)
		{
			int size = points.Length / 2;
			// The range is inclusive, so zooms 7 to 15 give 9 rows.
			int zooms = (osmZoomEnd - osmZoomStart) + 1;
			zoomStart = osmZoomStart;
			polygonPoints = new Point[zooms][];
			boundingPoints = new Point[zooms][];
			for (int z = 0; z < zooms; z++)
			{
				polygonPoints[z] = new Point[size];
				boundingPoints[z] = new Point[2];
			}
			for (int zoom = zoomStart; zoom <= osmZoomEnd; zoom++)
			{
				int i = 0;
				int pos = 0;
				while (i < points.Length)
				{
					// Pairs are stored latitude first, so the longitude at index i + 1 is passed
					// first.
					Point osmPoint = toXyPoint(points[i + 1], points[i], zoom);
					updateBoundingBoxPoints(osmPoint, zoom);
					updateBoundingPolygonPoints(osmPoint, pos, zoom);
					i += 2;
					pos += 1;
				}
			}
			// Widens every box by one tile on the maximum side: a minimum of 10 and a maximum of
			// 12 become 10 to 13.
			addOffsetToBoundingBoxPoints(0, 1);
		}
		
		public virtual bool contains(Coordinate c, int osmZoom)
		{
			Point osmPoint = toXyPoint(c, osmZoom);
			return contains(osmPoint.x, osmPoint.y, osmZoom);
		}
		
		public virtual bool contains(int x, int y, int osmZoom)
		{
			// Below BOUNDING_POLY_ZOOM the box alone decides, because no polygon vertices are
			// stored at those zooms.
			return containsBox(x, y, osmZoom) && ((osmZoom < BOUNDING_POLY_ZOOM) || containsPoly(x, y, osmZoom));
		}
		
		public virtual bool containsBox(int x, int y, int zoom)
		{
			// A zoom outside the range given to init indexes outside the table and throws.
			int index = zoom - zoomStart;
			Point min = boundingPoints[index][BOUNDING_MIN_IDX];
			Point max = boundingPoints[index][BOUNDING_MAX_IDX];
			return max.x >= x && min.x <= x && max.y >= y && min.y <= y;
		}
		
		public virtual bool containsPoly(float x, float y, int z)
		{
			bool result = false;
			z -= zoomStart;
			int polyCount = polygonPoints[z].Length;
			// Even-odd ray casting. j trails i, so each edge from vertex j to vertex i is visited
			// once, including the closing edge from the last vertex to the first. Each edge that a
			// ray to the right of the point crosses flips the result. The first clause makes sure
			// the edge spans y, so the division never divides by zero.
			for (int i = 0, j = polyCount - 1; i < polyCount; j = i++)
			{
				if (((polygonPoints[z][i].y > y) != (polygonPoints[z][j].y > y)) && (x < (polygonPoints[z][j].x - polygonPoints[z][i].x) * (y - polygonPoints[z][i].y) / (polygonPoints[z][j].y - polygonPoints[z][i].y) + polygonPoints[z][i].x))
				{
					result = !result;
				}
			}
			return result;
			
		}
		
		public virtual Point toXyPoint(Coordinate point, int zoom)
		{
			return toXyPoint(point.mLongitude, point.mLatitude, zoom);
		}
		
		public virtual Point toXyPoint(double longitude, double latitude, int zoom)
		{
			// Web Mercator tile numbering, with 2^zoom tiles on each axis: longitude 0 and
			// latitude 0 at zoom 1 give x = 1 and y = 1.
			int x = (int) System.MathJava.floor((longitude + 180) / 360 * (1 << zoom));
			int y = (int) System.MathJava.floor((1 - System.MathJava.log(System.MathJava.tan(System.MathJava.toRadians(latitude)) + 1 / System.MathJava.cos(System.MathJava.toRadians(latitude))) / System.Math.PI) / 2 * (1 << zoom));
			// Clamps the result to 0 .. 2^zoom - 1. Longitude 180, or a latitude beyond the
			// Mercator limit, would otherwise fall outside the tile grid.
			if (x < 0)
			{
				x = 0;
			}
			if (x >= (1 << zoom))
			{
				x = (1 << zoom) - 1;
			}
			if (y < 0)
			{
				y = 0;
			}
			if (y >= (1 << zoom))
			{
				y = (1 << zoom) - 1;
			}
			return new Point(x, y);
		}
		
		public virtual void  updateBoundingPolygonPoints(Point point, int idx, int zoom)
		{
			// Lower zooms keep no vertices; only the box is tracked there.
			if (zoom < BOUNDING_POLY_ZOOM)
			{
				return ;
			}
			polygonPoints[zoom - zoomStart][idx] = point;
		}
		
		public virtual void  updateBoundingBoxPoints(Point point, int zoom)
		{
			int index = zoom - zoomStart;
			Point min = boundingPoints[index][BOUNDING_MIN_IDX];
			Point max = boundingPoints[index][BOUNDING_MAX_IDX];
			// The first point of a zoom seeds min and max with two separate copies, so later
			// in-place updates to one do not move the other or the input point.
			if (min == null)
			{
				boundingPoints[index][BOUNDING_MIN_IDX] = new Point(point.x, point.y);
				boundingPoints[index][BOUNDING_MAX_IDX] = new Point(point.x, point.y);
				return ;
			}
			// Else-if is enough here, because min never exceeds max, so a point that raises the
			// max cannot also be below the min.
			if (point.x > max.x)
			{
				max.x = point.x;
			}
			else if (point.x < min.x)
			{
				min.x = point.x;
			}
			if (point.y > max.y)
			{
				max.y = point.y;
			}
			else if (point.y < min.y)
			{
				min.y = point.y;
			}
		}
		
		public virtual void  addOffsetToBoundingBoxPoints(int minOffset, int maxOffset)
		{
			// Every zoom must have seen at least one point. With no points, min stays null and
			// this loop fails.
			for (int i = 0; i < boundingPoints.Length; i++)
			{
				Point min = boundingPoints[i][BOUNDING_MIN_IDX];
				Point max = boundingPoints[i][BOUNDING_MAX_IDX];
				min.x = min.x - minOffset;
				min.y = min.y - minOffset;
				max.x = max.x + maxOffset;
				max.y = max.y + maxOffset;
			}
		}
		
		public virtual void  showPoints(int zoom)
		{
			int index = zoom - zoomStart;
			Point[] points = polygonPoints[index];
			// Prints one line per stored vertex. For zooms below BOUNDING_POLY_ZOOM, the entries
			// are null.
			foreach (Point point in points)
			{
				System.SystemJava.out2.println(point);
			}
		}
		
		public virtual BoundingBox getBoundingBox(int zoom)
		{
			int index = zoom - zoomStart;
			Point min = boundingPoints[index][BOUNDING_MIN_IDX];
			Point max = boundingPoints[index][BOUNDING_MAX_IDX];
			// Returns the widened box computed by init, in tile coordinates for the given zoom.
			return new BoundingBox(min.x, min.y, max.x, max.y);
		}

		/// <summary>
		/// A mutable tile coordinate. The bounding box code updates min and max in place.
		/// </summary>
		public class Point : ObjectJava
		{
			public int x;
			public int y;

			public Point(int x, int y)
			{
				this.x = x;
				this.y = y;
			}

			public override System.String ToString()
			{
				return "x=" + x + " y=" + y;
			}
		}
	}
}
