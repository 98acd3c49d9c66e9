using System;

namespace shared.valderen.location
{
	
	using Point2d = global::valderen.clustering.Point2d;

	/// <summary> This class is for translating latitude/longitude into map cordinates that
	/// can be used by Graphcis2D.
	/// 
	/// @since version 2.68.0
	/// </summary>
	public class OverlayCoordinate : java.lang.ObjectJava
	{
		/// <summary> The WGS84 coordinate.</summary>
		public Coordinate mWorldPos;
		
		/// <summary> The screen position of the coordinate.</summary>
		public Point2d mImagePos;

        public OverlayCoordinate(Coordinate worldPos)
        {
            mWorldPos = worldPos;
        }

        /// <summary> Produces a {@code OverlayCoordinate} string representation of both
		/// positions.
		/// 
		/// </summary>
		/// <returns> {@code String} with readable both positions.
		/// </returns>
		public  override System.String ToString()
		{
			java.lang.StringBuffer toReturn = new java.lang.StringBuffer();
			
			toReturn.append(mWorldPos);
			if (mImagePos != null)
			{
				toReturn.append(" / ");
				toReturn.append(mImagePos.x).append(",");
				toReturn.append(mImagePos.y);
			}
			
			return toReturn.ToString();
		}

		public virtual double getWorldLatOrY()
		{
			return mWorldPos.getLatitude();
		}

		public virtual double getWorldLonOrX()
		{
			return mWorldPos.getLongitude();
		}
		
		public virtual Point2d getPoint()
		{
			return mImagePos;
		}

    }
}
