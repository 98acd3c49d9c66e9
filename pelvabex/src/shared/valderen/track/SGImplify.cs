using java.lang;
using java.util;
using shared.valderen.util;
using System;
using Tuple2f = pelvabex.track.Tuple2f;
namespace shared.valderen.track
{
	public class SGImplify : ObjectJava
	{
		//***********************
		// 2D Simplify, as in RubberBand Demo code
		// from http://geomalgorithms.com/code/simplify.cpp

		public static pelvabex.util.VectorNS simplifyLine2D(float tol, pelvabex.util.VectorNS V)
		{
			// Both the reduction and the DP pass compare squared distances against tol*tol, which
			// avoids square roots.
			float sqTolerance = tol * tol; // because all distances are squared distances
			int n = V.size(); // n should be >= 2

			object[] pv = V.getAllElements();

			int i;
			int pvk = 0;

			Tuple2f[] vt = new Tuple2f[n]; // vertex buffer
			int[] mk = new int[n];

			pelvabex.util.VectorNS result = new pelvabex.util.VectorNS();

			// STAGE 1.  Vertex Reduction and mark the points to remain

			int j;
			Tuple2f LastPunkt;
			Tuple2f ersterPunkt;

			// mark all vertices for reduction
			for (j = 0; j < n; j++)
			{
				mk[j] = 0;
			}

			ersterPunkt = (Tuple2f) pv[0];
			LastPunkt = (Tuple2f) pv[n - 1];

			// new version that prevents adding identical (or-> nearly identical -> difference <= dTolerance)
			// points if the first and the last are identical
			// define start
			vt[0] = (Tuple2f) pv[0]; // the first point is set
			j = 1;
			i = 1;
			while (i < n)
			{
				// Compares with the last kept point, not the previous one, so a slow drift of
				// small steps still adds a point once it has moved tol away.
				if (!(((Tuple2f) pv[i]).distanceSquared((Tuple2f) pv[pvk]) < sqTolerance))
				{
					vt[j++] = (Tuple2f) pv[i];
					pvk = i;
				}
				i++;
			}
			// Adds the input end point if the reduction dropped it, so DP always spans first to
			// last.
			if (pvk < n - 1)
			{
				vt[j++] = (Tuple2f) pv[n - 1]; // the last point is always set
			}
			// end new version

			mk[0] = mk[j - 1] = 1; // mark the first and last vertices
			SGImplify.simplifyDP2D(tol, vt, 0, j - 1, mk);

			// copy marked vertices to the output simplified polyline
			for (i = 0; i < j; i++)
			{
				if (mk[i] == 1)
				{
					result.addElement(vt[i]);
				}
			}

			// Equals may miss the end points after reduction, so they are added again if absent.
			n = result.size();
			// make sure valid last
			if (n > 0)
			{
				if (!LastPunkt.Equals(result.elementAt(n - 1)))
				{
					result.addElement(LastPunkt);
				}
			}
			// make sure valid first
			if (!ersterPunkt.Equals(result.elementAt(0)))
			{
				result.insertElementAt(ersterPunkt, 0);
			}

			return result;
		} // simplify

		public const double DEG_TO_RAD = 0.017453292519943295;

		/// <summary>
		/// Stack-based Douglas-Peucker. Points with nonzero dmax are kept; the two ends start at 1
		/// so they are always kept. An empty input is returned as the same instance.
		/// </summary>
		public static VectorNS<Tuple2f> simplify(float tolerance, VectorNS<Tuple2f> locations)
		{
			// non-recursive implementation
			// http://www.cs.ubc.ca/cgi-bin/tr/1992/TR-92-07?sessionid=null
			int numLocations = locations.size();
			VectorNS<Tuple2f> returnLocations = new VectorNS<Tuple2f>(numLocations);
			// Squared, because distance() returns squared distances.
			tolerance = tolerance * tolerance;

			if (numLocations < 1)
			{
				return locations;
			}

			int i;
			int anchor = 0;
			Stack stack = new Stack();

			float[] dmax = new float[numLocations];
			float d;
			float maxd;

			dmax[0] = 1.0f;
			dmax[numLocations - 1] = 1.0f;

			if (numLocations > 2)
			{
				int[] anchorFloater = new int[]{0, numLocations - 1};

				stack.push(anchorFloater);

				while (stack.size() > 0)
				{
					anchorFloater = (int[]) stack.pop();
					maxd = 0;

					for (i = anchorFloater[0] + 1; i < anchorFloater[1]; i++)
					{
						d = distance(locations.elementAt(i), locations.elementAt(anchorFloater[0]), locations.elementAt(anchorFloater[1]));

						if (d > maxd)
						{
							maxd = d;
							anchor = i;
						}
					}

					// Split at the farthest point only when it exceeds the tolerance; otherwise
					// the inner points stay at 0 and are dropped.
					if (maxd > tolerance)
					{
						dmax[anchor] = maxd;
						int[] lowerAnchorFloater = new int[]{anchorFloater[0], anchor};
						stack.push(lowerAnchorFloater);

						int[] upperAnchorFloater = new int[]{anchor, anchorFloater[1]};
						stack.push(upperAnchorFloater);
					}
				}
			}

			// copy marked vertices to the output simplified polyline
			int length = locations.size();

			for (i = 0; i < length; i++)
			{
				if (dmax[i] != 0)
				{
					returnLocations.addElement(locations.elementAt(i));
				}
			}
			return returnLocations;
		}

		/// <summary>
		/// Squared distance from c0 to segment c1-c2. When the ends are equal it falls back to
		/// point distance, which avoids dividing by zero.
		/// </summary>
		public static float distance(Tuple2f c0, Tuple2f c1, Tuple2f c2)
		{
			if (c1.Equals(c2))
			{
				return c2.distanceSquared(c0);
			}

			float x = c0.x; // courier x, lat for points
			float y = c0.y;// - courier y, lon for points
			float x1 = c1.x; // way - point y (start)
			float y1 = c1.y;
			float x2 = c2.x; // way,.y (end)
			float y2 = c2.y;

			float u;
			// u is where c0 projects onto the line, measured from c1 (0) to c2 (1); for example,
			// c1=(0,0), c2=(2,0), c0=(1,5) gives u=0.5 and a squared distance of 25.
			u = (((x - x1) * (x2 - x1)) + ((y - y1) * (y2 - y1))) / ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));

			// Projections outside the segment are measured to the nearer end point.
			if (u <= 0)
			{
				return c0.distanceSquared(c1);
			}
			if (u >= 1)
			{
				return c0.distanceSquared(c2);
			}

			Tuple2f vldtemp1 = new Tuple2f(c0.x - c1.x, c0.y - c1.y);
			Tuple2f vldtemp2 = new Tuple2f(u * (c2.x - c1.x), u * (c2.y - c1.y));
			return vldtemp1.distanceSquared(vldtemp2);
		}

		/// <summary>
		/// Recursive Douglas-Peucker over v[j..k]; it marks the kept inner points in mk, and the
		/// caller marks the ends.
		/// </summary>
		public static void simplifyDP2D(float tol, Tuple2f[] v, int j, int k, int[] mk)
		{
			if (k <= j + 1) // there is nothing to simplify
			{
				return;
			}

			// check for adequate approximation by segment from v[j] to v[k]
			int maxi = j; // index of vertex farthest from S()
			float maxd2 = 0; // distance squared of farthest vertex
			float tol2 = tol * tol; // tolerance squared
			Tuple2f S = v[k].minus(v[j]); // segment from v[j] to v[k]
			float cu = S.dot(S); // segment length squared

			// test each vertex v[i] for max distance from S

			Tuple2f w;

			Tuple2f pb; // projection onto line
			float d2; // distance squared of vector
			float a; // coefficient (cos)
			int i;
			float cw;
			for (i = j + 1; i < k; i++)
			{
				// compute distance vector w
				w = (v[i].minus(v[j])); //  vt[i] - vt[j]; 

				cw = w.dot(S); // dot product of S with w
				// cw<=0 means v[i] projects before v[j], and cw>=cu means it projects past v[k],
				// so the nearest end point is used in each case.
				if (cw <= 0)
				{
					d2 = v[i].distanceSquared(v[j]);
				}
				else if (cu <= cw)
				{
					d2 = v[i].distanceSquared(v[k]);
				}
				else
				{
					// projection onto segments
					a = cw / cu;

					// Subtracting S times -a gives v[j] + a*S, the foot of the perpendicular.
					pb = v[j].minus(S.times(-a));

					//  compute distance d * sin(alpha)
					d2 = v[i].distanceSquared(pb);
				}
				// test for new maximum distance to w
				if (!(d2 <= maxd2))
				{
					maxi = i;
					maxd2 = d2;
				}
			}

			// if distance is greater than the tolerance,
			// segment simplification fails - recurse with a new segment!
			if (maxd2 > tol2)
			{
				mk[maxi] = 1; // mark v[maxi] for the simplified polyline  

				SGImplify.simplifyDP2D(tol, v, j, maxi, mk); // recurse with new segment v[j] to v[maxi]
				SGImplify.simplifyDP2D(tol, v, maxi, k, mk); // recurse with new segment v[maxi] to v[k]
			}

			// else if the distance is within tolerance the simplification succeeds
		} // simplifyDP2D
		//***********************
	}
}
