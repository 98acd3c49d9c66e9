using System;
using System.Collections.Generic;
using java.lang;
using pelvabex.track;
using pelvabex.util;

namespace pelvabex.track
{
	public class SGImplify : ObjectJava
	{
		public const double DEG_TO_RAD = 0.017453292519943295;

		/// <summary>
		/// simplify track
		/// </summary>
		/// <param name="tol">
		/// @return </param>
		public static VectorNS simplifyLine2D(float tol, VectorNS V)
		{
			// Requires at least one point because l_objs[0] and l_objs[n - 1] are read. tol is in
			// the same units as the tuples.
			int n = V.size();
			object[] l_objs = V.getAllElements();

			int i, k, pv; // misc counters
			float tol2 = tol * tol; // tolerance squared
			Tuple2f[] vt = new Tuple2f[n]; // vertex buffer
			int[] mk = new int[n]; // marker buffer
			VectorNS sV = new VectorNS(); // reduction vector

			// STAGE 1.  Vertex Reduction within tolerance of previous vertex cluster
			for (i = 0; i < n; i++)
			{
				mk[i] = 0;
			}

			//punkte entfernen basierend auf Abstand
			Tuple2f V0 = (Tuple2f)l_objs[0]; // start at the beginning
			Tuple2f Vn = (Tuple2f)l_objs[n - 1]; // finish at the end
	
			vt[0] = V0; // first vertex is always kept
			// Each point is compared with the last kept point, not with its immediate neighbour,
			// so a slow drift still gets kept once it exceeds tol.
			for (i = k = 1, pv = 0; i < n; i++)
			{
				Tuple2f VI = (Tuple2f)l_objs[i];
				Tuple2f VPV = (Tuple2f)l_objs[pv];
				if (VI.distanceSquared(VPV) < tol2)
				{
					continue;
				}
				vt[k++] = VI;
				pv = i;
			}
			// The final point is forced in when it fell inside the cluster tolerance.
			if (pv < n - 1)
			{
				vt[k++] = (Tuple2f)l_objs[n - 1]; // finish at the end
			}

			// STAGE 2.  Douglas-Peucker polyline reduction
			mk[0] = mk[k - 1] = 1; // mark the first and last vertices
			simplifyDP2D(tol, vt, 0, k - 1, mk);
			n = k; // shorten counter

			// Copy marked vertices to the vertex buffer
			for (i = 0; i < n; i++)
			{
				if (mk[i] == 1)
				{
					sV.addElement(vt[i]);
				}
			}

			//when endpoint is missing add
			n = sV.size();
			// Equality checks confirm the original first and last points are present even after
			// clustering.
			if (n > 0 && !Vn.Equals(sV.elementAt(n - 1)))
			{
				sV.addElement(Vn);
			}

			//when first point is missing add
			if (!V0.Equals(sV.elementAt(0)))
			{
				sV.insertElementAt(V0, 0);
			}

			return sV;
		}

		/// <summary>
		/// Simplifies grid points for the given tolerance.
		/// 
		/// The algorithm is based on the Douglas-Peucker algorithm that reduces
		/// </summary>
		/// <param name="tolerance"> the tolerance as max distance from the original polyline </param>
		/// <param name="locations"> the input locations </param>
		/// <returns> VectorNS containing locations representing a nearly equal polyline using a subset of the given locations. </returns>
		public static VectorNS simplify(float tolerance, VectorNS locations)
		{

			int l_size = locations.size();
			VectorNS result = new VectorNS(l_size);

			// The distance function returns squared values, so the tolerance is squared once here.
			tolerance *= tolerance;

			if (l_size < 1)
			{
				return locations;
			}

			/*
			 * The Algorithm marks points to mark that they will be kept.
			 * This is the representative array for marking points.
			 */
			float[] marked = new float[l_size];

			// always mark first and last point
			marked[0] = 1;
			marked[l_size - 1] = 1;

			float maxDist;
			float dist = 0;
			int index = 0;
			int i = 0;

			/*
			 * The algorithm divides given input point set into subsets, for each subset it does recursive call.
			 * This stack holds the subsets.
			 */
			java.util.Stack stack = new java.util.Stack();

			// i[0] is the start of the subset and i[1] is the end of this subset.
			// At the beginning we only have one subset and contains all points.
			int[] i1, i2, i3;
			// With 2 or fewer points there is nothing between the ends, so both are returned.
			if (l_size > 2)
			{
				i2 = new int[2];
				i2[0] = 0;
				i2[1] = l_size - 1;
				stack.push(i2);
			}

			// An explicit stack replaces recursion, which keeps deep splits on long tracks from
			// overflowing the call stack.
			while (stack.size() > 0)
			{
				// retrieve the subset
				i1 = (int[])stack.pop();

				// For this sub set find the most distance point's index
				maxDist = 0;
				for (i = i1[0] + 1; i < i1[1]; i++)
				{
					dist = distance((Tuple2f)locations.elementAt(i), (Tuple2f)locations.elementAt(i1[0]), (Tuple2f)locations.elementAt(i1[1]));
					if (dist > maxDist)
					{
						maxDist = dist;
						index = i;
					}
				}

				if (maxDist > tolerance)
				{
					marked[index] = maxDist;
					i2 = new int[] {i1[0], index};
					stack.push(i2); // create the left subset
					i3 = new int[] {index, i1[1]};
					stack.push(i3); // create the right subset
				}

			}

			// now we can return the simplified points
			int m = locations.size();
			for (int j = 0; j < m; j++)
			{
				if (marked[j] != 0)
				{
					result.addElement(locations.elementAt(j));
				}
			}

			return result;
		}

		/// <summary>
		/// Calculates the squared distance between point c0 and segment [c1, c2]
		/// </summary>
		/// <param name="c0"> the distance of this point from the line is calculated </param>
		/// <param name="c1"> starting point of the line segment </param>
		/// <param name="c2"> end point of the line segment </param>
		/// <returns>  </returns>
		public static float distance(Tuple2f c0, Tuple2f c1, Tuple2f c2)
		{
			// Identical end points would give a zero denominator for u, so the point-to-point
			// distance is used instead.
			if (c1.Equals(c2))
			{
				return c2.distanceSquared(c0);
			}

			float v1x = c0.x;
			float v1y = c0.y;
			float v2x = c1.x;
			float v2y = c1.y;
			float v3x = c2.x;
			float v3y = c2.y;
			float v23x = v3x - v2x;
			float v23y = v3y - v2y;
			float u = ((v1x - v2x) * v23x + (v1y - v2y) * v23y) / (v23x * v23x + v23y * v23y);

			// A projection outside the segment is clamped to the nearer end point.
			if (u <= 0)
			{
				return c0.distanceSquared(c1);
			}
			if (u >= 1)
			{
				return c0.distanceSquared(c2);
			}
			Tuple2f v1 = new Tuple2f(c0.x - c1.x, c0.y - c1.y);
			Tuple2f v2 = new Tuple2f(u * (c2.x - c1.x), u * (c2.y - c1.y));
			return v1.distanceSquared(v2);

		}

		/// <summary>
		/// Simplify the vertex list v[j:k] with tolerance tol using the Douglas-Peucker algorithm.
		/// 
		/// Input:  tol   = the approximation tolerance
		///     v[] = an array of vertices 
		///     j, k = indices for the stage 2 vertex buffer
		/// Output:  mk[] = an array of marks indicating which vertices are part of the simplified polyline
		/// </summary>
		public static void simplifyDP2D(float tol, Tuple2f[] v, int j, int k, int[] mk)
		{
			// Adjacent indices have no vertices between them to test.
			if (k <= j + 1) // there is nothing to simplify
			{
				return;
			}
			// check for adequate approximation by segment v[j] v[k]
			int maxi = j; // index of vertex farthest from S
			float maxd2 = 0; // distance squared of vertex farthest from S
			float tol2 = tol * tol; // tolerance squared
			Tuple2f u = v[k].minus(v[j]); // segment direction vector

			// Get the squared length of the vector
			float cu = u.dot(u); // segment length squared
			Tuple2f w;
			Tuple2f Pb;
			float b;
			float cw;
			float dv2; // dv2 = distance squared from v[i] to segment
			// test each vertex v[i] for max distance from S
			for (int i = j + 1; i < k; i++)
			{
				// compute distance squared
				w = v[i].minus(v[j]);
				cw = w.dot(u); // dot product
				if (cw <= 0)
				{
					dv2 = v[i].distanceSquared(v[j]);
				}
				else if (cu <= cw)
				{
					dv2 = v[i].distanceSquared(v[k]);
				}
				else
				{
					b = cw / cu;
					// Subtracting u times -b equals v[j] + b*u, which is the foot of the
					// perpendicular on the segment.
					Pb = v[j].minus(u.times(-b));
					dv2 = v[i].distanceSquared(Pb);
				}
				// test with current max distance
				if (dv2 <= maxd2)
				{
					continue;
				}
				// v[i] is a new max vertex
				maxi = i;
				maxd2 = dv2;
			}
			if (maxd2 > tol2) // error is worse than tolerance
			{
				// mark v[maxi] for the simplified polyline
				mk[maxi] = 1;
				// recursively simplify the two subpolylines at v[maxi]
				simplifyDP2D(tol, v, j, maxi, mk); // polyline v[j] to v[maxi]
				simplifyDP2D(tol, v, maxi, k, mk); // polyline v[maxi] to v[k]
			}
			// else the approximation is OK, so ignore intermediate vertices
			return;
		}
	}
}
