/*
 * Converts coordinates to grid positions by handing each point to the reference section whose
 * centre is nearest to it.
 */
using System;
using shared.valderen.location;
namespace pelvabex.location
{
	
	public class LegacyProjection : MapProjectionBase
	{
		
		public LegacyProjection(System.String[] parameters, ReferenceSection[] reference_sections):base(reference_sections)
		{
		}
		
		public override Coordinate toCoordinate(int x, int y)
		{
			return null;
		}
		
		public override int[] toXyPoint(Coordinate point)
		{
			return toXyPoint(point, null);
		}
		
		public override int[] toXyPoint(Coordinate point, int[] xy)
		{
			if (mRefsections == null)
				return null;
			if (xy == null)
			{
				xy = new int[2];
			}
			if (mRefsections.Length == 1)
			{
				return mRefsections[0].toXyPoint(point, xy);
			}
			// A centre is the midpoint of reference points 0 and 2, and distance is the sum of the
			// absolute latitude and longitude differences. Strict < keeps the first section on
			// ties. Example: with centres (47, 11) and (48, 12) and point (47.8, 11.9), the errors
			// are 1.7 and 0.3, so the second section is used. A section whose error is not below
			// 100000 is never chosen.
			double minError = 100000;
			int minIndex = - 1;
			for (int i = 0; i < mRefsections.Length; i++)
			{
				ReferenceSection refsec = mRefsections[i];
				double refLat = (refsec.mRefPoints[0].mWorldCoordinate.getLatitude() + refsec.mRefPoints[2].mWorldCoordinate.getLatitude()) / 2;
				double refLon = (refsec.mRefPoints[0].mWorldCoordinate.getLongitude() + refsec.mRefPoints[2].mWorldCoordinate.getLongitude()) / 2;
				double errLat = point.getLatitude() - refLat;
				double errLon = point.getLongitude() - refLon;
				double totalErr = System.Math.Abs(errLat) + System.Math.Abs(errLon);
				if (totalErr < minError)
				{
					minError = totalErr;
					minIndex = i;
				}
			}
			if (minIndex >= 0)
			{
				return mRefsections[minIndex].toXyPoint(point, xy);
			}
			return null;
		}
		
		public override double[] ll2xy(double lat, double lon)
		{
			return null;
		}
		
		public override double[] xy2ll(double E, double N)
		{
			return null;
		}
	}
}
