using System;
using java.io;
using java.lang;

using shared.valderen.util;

namespace shared.valderen.location
{
	/// <summary>The class is a value class for geographic location bounding boxes. it holds the longitude and the the latitude for the upper left and the lower right corner.
	/// the values are stored in degrees. It is recommended to indicate latitude (up on south / down on north) by a negative value (upper left corner has lower value than lower right).
	/// </summary>
	public class BoundingBox : ObjectJava
	{
		/// <summary>
		/// Never assigned here, so it stays null unless set elsewhere; callers comparing against it
		/// are comparing against null.
		/// </summary>
		public static BoundingBox NoBoundingBox;

		/// <summary>
		/// longitude attribute; start longitude of enclosing boundings
		/// </summary>
		public double mLonStart;

		/// <summary>
		/// latitude attribute; start latitude of enclosing boundings
		/// </summary>
		public double mLatStart;

		/// <summary>
		/// longitude attribute; end longitude of enclosing boundings
		/// </summary>
		public double mLonEnd;

		/// <summary>
		/// latitude attribute; end latitude of enclosing boundings
		/// </summary>
		public double mLatEnd;
		
		
		public BoundingBox( double lonStart,  double latStart, double  lonEnd, double  latEnd)
		{		 
			mLonStart = lonStart;
			mLatStart = latStart;
			mLonEnd   = lonEnd;
			mLatEnd   = latEnd;
		}//EM
		/// <summary>
		/// Factory method to create a minimal BoundingBox.
		/// Use this if you plan to later update the bounding box with a set of points.
		/// The created BoundingBox will be the smallest possible but not containing any point.
		/// </summary>
		public static BoundingBox createMinimalBox()
		{
			// Start is +MaxValue and end is MinValue, so the first update() replaces all four
			// fields with the point itself. Until then the box is inverted and containsLocation
			// never matches.
			return new BoundingBox( double.MaxValue , double.MaxValue , double.MinValue, double.MinValue );
		}//EM
		
		
		public		virtual  BoundingBox normalize()
		{
			//Positive latitude is northern hemisphere, negative is southern hemisphere
			//Top left corner is where the latitude is highest: lon 13.5 lat 50.8
			//Bottom right corner is where the latitude is lowest: lon 13.4 lat 50.7
			
			BoundingBox adaptedBox = new BoundingBox(this.mLonStart, this.mLatStart, this.mLonEnd, this.mLatEnd);
			
			// The comparisons and the swapped values both read from this, not from the copy, so a
			// swap does not feed into itself. This instance is never changed; a new box is always
			// returned.
			if(adaptedBox.mLonEnd < this.mLonStart) 
			{ // Als erstes prüfen ob die Werte mit der Definition
			  // übereinstimmen. Falls des nicht der Fall ist, Switchen
				adaptedBox.mLonEnd = this.mLonStart;
				adaptedBox.mLonStart = this.mLonEnd;
			}
			
			if(adaptedBox.mLatEnd < this.mLatStart) 
			{ // Als erstes prüfen ob die Werte mit der Definition
			  // übereinstimmen. Falls des nicht der Fall ist, Switchen
				adaptedBox.mLatEnd = this.mLatStart;
				adaptedBox.mLatStart = this.mLatEnd;
			}
			
			return adaptedBox;
		}//EM
		
		/// <summary>
		/// Expands this Bounding box so that the given point is located within.
		/// </summary>
		/// <param name="p"></param>
		public		virtual   void  update(Coordinate p)
		{
			update(p.getLongitude(), p.getLatitude());
		}//EM

		/// <summary>
		/// Each bound only grows. This only works when start is at most end, or when the box came
		/// from createMinimalBox. On an inverted box a single point can move both bounds.
		/// </summary>
		public virtual void update(double lon , double lat)
		{
			if (lat > mLatEnd)
			{
				mLatEnd = lat;
			}
		 
			if (lat < mLatStart)
			{
				mLatStart = lat;
			}
		 
			if (lon > mLonEnd)
			{
				mLonEnd = lon;
			}
		 
			if (lon < mLonStart)
			{
				mLonStart = lon;
			}			
		}//EM
		
		/// <summary>Checks if 2 bounding boxes intersact. </summary>
		/// <param name="b1">bounding box 1</param>
		/// <param name="b2">bounding box 2</param>
		/// <returns>
		/// <c>true</c> if bounding boxes intersact.
		/// </returns>
		public static bool intersects(BoundingBox b1 , BoundingBox b2)
		{
			// The box edges count as inside, so two boxes that only touch at an edge or corner
			// still intersect. The test assumes both boxes have start at most end on each axis.
			if (b1.getLatEnd() < b2.getLatStart()) {
				return false;
			}
			if (b1.getLonEnd() < b2.getLonStart()) {
				return false;
			}  
			if (b2.getLonEnd() < b1.getLonStart()) {
				return false;
			}
			if (b2.getLatEnd() < b1.getLatStart()) {
				return false;
			}
			return true;
		}//EM
		
		
		public		virtual  Coordinate getTopLeft()
		{
			// Coordinate takes latitude first, so this returns the highest latitude with the
			// lowest longitude. Both corners and the center get altitude 0.
			return new Coordinate(mLatEnd, mLonStart , 0.0f);
		}//EM
		
		public		virtual  Coordinate getBottomRight()
		{
			return new Coordinate(mLatStart, mLonEnd, 0.0f);
		}//EM
		
		public		virtual  Coordinate getCenter()
		{
			return new Coordinate( (mLatStart + mLatEnd) / 2.0, (mLonStart + mLonEnd) / 2.0 , 0.0f);
		}//EM
		
		/// <summary>Constructor that takes a serialized version of the bounding box as a comma separated string.
		/// The constructor does not check if the position (bottom right, top left) seems right.
		/// </summary>
		/// <param name="serializedString">
		/// the string returned by serializeToString(), the format should be : lonS,latS,lonE,latE with each lon and lat multiplied by 1000
		/// </param>
		public BoundingBox(System.String serializedString)
		{		 
			serializeFromString(serializedString);
		}//EM
		
		
		public BoundingBox(DataInputStream dis, bool legacyMode)
		{
			// The read order (lonStart, latStart, lonEnd, latEnd) must match the write order in
			// toStream. In legacy mode each value takes 8 bytes instead of 4.
			mLonStart = readFloatLegacy (dis, legacyMode);
			mLatStart = readFloatLegacy (dis, legacyMode);
			mLonEnd   = readFloatLegacy (dis, legacyMode);
			mLatEnd   = readFloatLegacy (dis, legacyMode);
		}//EM
		
		public		virtual  bool containsLocation(Coordinate loc)
		{
			if (loc == null) {
				return false;
			}
			double latitude = loc.getLatitude();
			double longitude = loc.getLongitude() ;
			return this.containsLocation(longitude, latitude);
		}//EM
		
		public		virtual  bool containsLocation(double lon, double lat)
		{
			// Wird bei Weltkarten verwendet. Die Topleft -und Bottomright-Koordinaten eines Massstabs von Weltkarten
			// entsprechen sich nicht 1:1. Die Bottomright-Koordinate befinden sich also nicht wie gewöhnlich i.d.R.
			// rechts bzw. unten auf der Karte sondern einfach weiter unten in der Mitte.
			// Um trotzdem alle Punkte in einer Weltkarte berechnen zu können, dreht man einfach Oben und Unten um.
			
			if (this.mLatStart > this.mLatEnd) {
				return (this.mLonStart <= lon && lon <= this.mLonEnd &&
						this.mLatEnd <= lat && lat <= this.mLatStart);
			}
			return (this.mLonStart <= lon && lon <= this.mLonEnd &&
					this.mLatStart <= lat && lat <= this.mLatEnd);
		}//EM
		
		public		virtual  bool equalsBox(BoundingBox other , float epsilon)
		{
		 
			if (other == null)
			{
				return false;
			}
			
			
			return MathUtil.Equals(mLonStart ,  other.mLonStart , epsilon) &&
					MathUtil.Equals(mLatStart ,  other.mLatStart , epsilon) &&
				MathUtil.Equals(mLonEnd ,  other.mLonEnd , epsilon) &&
				MathUtil.Equals(mLatEnd ,  other.mLatEnd , epsilon);
		}//EM
		
		
		public		virtual  float readFloatLegacy(DataInputStream dis , bool legacyMode)
		{
			if (legacyMode) {
				// Legacy values are 8-byte doubles in the opposite byte order. They are swapped,
				// then narrowed to float, so they keep only float precision.
				return (float) DoubleJava.longBitsToDouble( MathUtil.endianswap( dis.readLong() ) );
			}
			return dis.readFloat();
		}//EM
		
		
		/// <summary>Creates a bounding box around a point with a radius in degrees. bounding boxes are always square. result: 2 x range x range boundingbox </summary>
		/// <param name="coordinate">
		/// the center point
		/// </param>
		/// <param name="margin">
		/// the distance in degree north/south/ lon and lat diff
		/// </param>
		public BoundingBox(Coordinate coordinate, double margin)
		{
			this.mLonStart = coordinate.getLongitude() - margin;
			this.mLonEnd   = coordinate.getLongitude() + margin;
			this.mLatStart = coordinate.getLatitude() - margin;
			this.mLatEnd   = coordinate.getLatitude() + margin;
		}//EM
		
		/// <summary>
		/// Creates a minimal bounding box containing the two given coordinates.
		/// </summary>
		/// <param name="coordinate1">
		/// the first coordinate
		/// </param>
		/// <param name="coordinate2">
		/// the second coordinate
		/// </param>
		public BoundingBox(Coordinate coordinate1, Coordinate coordinate2)
		{
			this.mLonStart = System.MathJava.min(coordinate1.getLongitude(), coordinate2.getLongitude());
			this.mLonEnd = System.MathJava.max(coordinate1.getLongitude(), coordinate2.getLongitude());
			this.mLatStart = System.MathJava.min(coordinate1.getLatitude(), coordinate2.getLatitude());
			this.mLatEnd = System.MathJava.max(coordinate1.getLatitude(), coordinate2.getLatitude());
		}//EM
		
		/// <summary>
		/// writes the 4 values as floats to the stream
		/// </summary>
		/// <param name="dos">
		/// DataOutputStream 
		/// </param>
		public		virtual  void  toStream(DataOutputStream dos)
		{		 
			// Each value is narrowed to float, so about 7 significant digits are kept. A value
			// such as 13.123456789 comes back rounded.
			dos.writeFloat((float)mLonStart);
			dos.writeFloat((float)mLatStart);
			dos.writeFloat((float)mLonEnd);
			dos.writeFloat((float)mLatEnd);
		}//EM
		
		public static System.Int32 toDegress1000(System.Double degress)
		{
			// Rounds half up to thousandths of a degree. For example, 13.4567 becomes 13457, and
			// -0.0005 becomes 0.
			return (int)System.Math.Floor(degress * 1000 + 0.5);
		}//EM

		public static System.Double fromDegress1000(int degress1000)
		{
			return degress1000 / 1000.0;
		}//EM
		
		public override string ToString()
		{		  
			return mLonStart + ", " + mLatStart + ", " + mLonEnd + ", " + mLatEnd ;
		}//EM
		
		public		virtual  System.String getSizeKm()
		{		  
			Coordinate startC = new Coordinate(mLatStart, mLonStart, 0.0f);
			Coordinate endLatC = new Coordinate(mLatEnd, mLonStart, 0.0f);
			Coordinate endC = new Coordinate(mLatEnd, mLonEnd, 0.0f);
			// The result is width by height in whole kilometres. Width is measured along the end
			// latitude and height along the start longitude. Each value is cut to an int before
			// the division, so the result is truncated.
			return (int)endLatC.distance(endC) / 1000 + "x" + (int)startC.distance(endLatC) / 1000 + "km";
		}//EM
		
		
		public		virtual  System.String serializeToString()
		{
			// The output holds only 1/1000 degree precision, so reading it back loses detail. For
			// example, 13.4567 comes back as 13.457.
			StringBuffer sbuf = new StringBuffer()
						.append(toDegress1000(mLonStart)).append(",")
						.append(toDegress1000(mLatStart)).append(",")
						.append(toDegress1000(mLonEnd)).append(",")
						.append(toDegress1000(mLatEnd));
			return sbuf.ToString();
		}//EM
	    
		public		virtual  void  serializeFromString(string str)
		{
			// The format is picked by whether the first token contains a '.'. Without one, all
			// four tokens are read as thousandths. With one, all four are read as plain degrees.
			// Fewer than four tokens throws.
			System.String[] tokens = StringHelper.split(str, ',', 4);
			if (tokens.Length < 4)
			{
				throw new RuntimeException("BoundingBox: Invalid String \"" + str + "\"!");
			}
			
			if (StringEx.indexOf(tokens[0] , '.') == - 1)
			{			
				mLonStart = fromDegress1000(IntegerJava.valueOf(tokens[0]).intValue());
				mLatStart = fromDegress1000(IntegerJava.valueOf(tokens[1]).intValue());
				mLonEnd = fromDegress1000(IntegerJava.valueOf(tokens[2]).intValue());
				mLatEnd = fromDegress1000(IntegerJava.valueOf(tokens[3]).intValue());
			}
			else
			{			
				mLonStart = DoubleJava.valueOf(tokens[0]);
				mLatStart = DoubleJava.valueOf(tokens[1]);
				mLonEnd = DoubleJava.valueOf(tokens[2]);
				mLatEnd = DoubleJava.valueOf(tokens[3]);
			}
		}//EM
		
		
		public virtual double getLatStart()
		{
			return mLatStart;
		}//EM

		public virtual void setLatStart(double mLatStart)
		{
			this.mLatStart = mLatStart;
		}//EM
		
		public virtual double getLatEnd()
		{
			return mLatEnd;
		}//EM

		public virtual void setLatEnd(double mLatEnd)
		{
			this.mLatEnd = mLatEnd;
		}//EM

		public virtual double getLonStart()
		{
			return mLonStart;
		}//EM

		public virtual void setLonStart(double mLonStart)
		{
			this.mLonStart = mLonStart;
		}//EM
		
		public virtual double getLonEnd()
		{
			return mLonEnd;
		}//EM

		public virtual void setLonEnd(double mLonEnd)
		{
			this.mLonEnd = mLonEnd;
		}//EM
		
		/// <summary> absolute latitude range. (a negative range is shifted by 180) </summary>
        public virtual double getLatRange()
		{
			double range = (mLatEnd - mLatStart) ;
			if (range < 0)
			{
				// A negative range is read as wrapping across the pole seam. For example, start 80
				// and end -80 gives -160 + 180 = 20.
				range += 180;
			}			  
			return range;
		}//EM
		
		/// <summary> absolute longitude range. (a negative range is shifted by 360)   </summary>
        public virtual double getLonRange()
		{
			double range = (mLonEnd - mLonStart) ;
			if (range < 0)
			{
				// A negative range is read as crossing 180 degrees longitude. For example, start
				// 170 and end -170 gives -340 + 360 = 20.
				range += 360;
			}			  
			return range;
		}//EM
		
		/// <summary> sets bounds</summary>
		public		virtual  void setBounds(double latStart , double latEnd, double lonStart , double lonEnd)
		{
			this.mLatStart = latStart;
			this.mLatEnd   = latEnd;
			this.mLonStart = lonStart;
			this.mLonEnd   = lonEnd;						
		}//EM

		/// <summary>moves the BoundingBox (just moves latitude and longitude)  </summary>
		/// <param name="deltaLat">latitude delta move</param>
		/// <param name="deltaLon">longitude delta move</param>
		public		virtual  void move(double deltaLat, double deltaLon)
		{
			mLatStart += deltaLat;
			mLatEnd += deltaLat;
			mLonStart += deltaLon;
			mLonEnd += deltaLon;
		}//EM
		
		/// <summary>Extends the bounding box by the supplied padding   </summary>
		/// <param name="boundingBox">Original bounding box</param>
		/// <param name="padding">Distance in decimal degrees</param>
		public static BoundingBox growBoundingBox(BoundingBox boundingBox, double padding)
		{
			// Padding is in degrees on every side, so width and height each grow by 2 * padding. A
			// negative padding shrinks the box and can invert it.
			return new BoundingBox(boundingBox.getLonStart() - padding, boundingBox.getLatStart() - padding, boundingBox.getLonEnd() + padding, boundingBox.getLatEnd() + padding);
		}//EM
		
		/// <summary>merges bb1 and bb2 (static version of bounding box merge operation)  </summary>
		public static BoundingBox join(BoundingBox bb1 , BoundingBox bb2)
		{
		    BoundingBox retVal = null;
		    
		    if (bb1 == null)
		    {
		        //this case is needed in all loops that merge things
		        retVal = bb2;
		    }
		    else if (bb2 == null)
		    {
		        // The box passed in is returned as is, not a copy, so changes to the result also
		        // change that input. If both inputs are null, the result is null.
		        retVal = bb1;
		    }
		    else
		    {
				retVal = new BoundingBox (System.MathJava.min(bb1.getLonStart() , bb2.getLonStart()),
				                  	System.MathJava.min(bb1.getLatStart() , bb2.getLatStart()),
				                  	System.MathJava.max(bb1.getLonEnd() , bb2.getLonEnd()),
				                  	System.MathJava.max(bb1.getLatEnd() , bb2.getLatEnd()));
			}
			return retVal;
		}//EM
		
		public virtual  BoundingBox join(BoundingBox bb)
		{
			return join (this , bb);
		}//EM
		
		/// <summary>ctor facade (to be used as needed ) </summary>
		public static BoundingBox withLatStartEndLonStartEnd(double latStart , double latEnd, double lonStart , double lonEnd)
		{								
			return new BoundingBox (lonStart, latStart, lonEnd, latEnd);
		}//EM
		
	
	}//EOC
	
}//Pckg
