/*
 * Plain holders for geographic corner coordinates: a world region with four corners and a selected
 * area with top-left and bottom-right corners. Both print only their top-left and bottom-right
 * corners.
 */
namespace dradevex
{ 
	internal class KoamWorldRegion_t
	{
		public Coordinate mTopLeft;
		public Coordinate mTopRight;
		public Coordinate mBottomLeft;
		public Coordinate mBottomRight;

		public override string ToString()
		{
			return mTopLeft + "," + mBottomRight;
		}
	}
	

	public class KoamArea_t
	{
		public Coordinate mTopLeft;
		public Coordinate mBottomRight;

		public override string ToString()
		{
			return mTopLeft + "," + mBottomRight;
		}


		public KoamArea_t( Coordinate tl, Coordinate br )
		{
			mTopLeft = tl;
			mBottomRight = br;
		}
	}
	
}
