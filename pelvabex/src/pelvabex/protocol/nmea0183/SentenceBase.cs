/*
 * Holds the state that parsed NMEA sentences share and exposes it as IGpsInformation and
 * ILocation. Unknown values are -1, and the location starts at latitude 0, longitude 0, altitude
 * -1. transferValues merges the known values of another sentence, which is how GPGGA and GPRMC
 * data combine. Subclasses fill fields by comma index in setValue and set their own new flag in
 * setNew. Static helpers decode time, degree-minute and hemisphere strings.
 */
namespace pelvabex.protocol.nmea0183
{
	using IGpsInformation = shared.valderen.track.IGpsInformation;
	using Coordinate = shared.valderen.location.Coordinate;
	using ILocation = shared.valderen.location.ILocation;
	using LocationDescription = shared.valderen.location.LocationDescription;
	using StringHelper = shared.valderen.util.StringHelper;



	public abstract class SentenceBase : java.lang.ObjectJava, ISentence, IGpsInformation, ILocation
	{
	  public Coordinate mLocation;
	  public int mQuality;
	  public int mSatelliteCount;
	  /// <summary>
	  /// Raw HDOP as parsed; getPrecision and setPrecision scale it by 100.
	  /// </summary>
	  public float mHorizontalDilutionOfPrecisiion;
	  public float mVelocity; // Geschwindigkeit über Grund (von RMC als Knoten, als floating point ins WM Format konvertiert)
	  public float mWahrerKurs;

	  /// <summary>
	  /// The type flags are set by the subclass's setNew and cleared by init; transferValues leaves
	  /// them alone.
	  /// </summary>
	  public bool mNewGpRmc;
	  public bool mNewGpGpa;

	  private void initMembers()
	  {
		mLocation = new Coordinate(0, 0, -1);
		mQuality = -1;
		mSatelliteCount = -1;
		mHorizontalDilutionOfPrecisiion = -1;
		mVelocity = -1;
		mWahrerKurs = -1;
		mNewGpRmc = false;
		mNewGpGpa = false;
	  }


	  /// <summary>
	  /// Latitude and longitude are copied only when other's location is valid, altitude when it is
	  /// not -1, and other values when above -1; unknown values in other never overwrite known ones
	  /// here.
	  /// </summary>
	  public virtual void transferValues(SentenceBase other)
	  {
		if (other.mLocation.isValid())
		{
		  mLocation.setLatitude(other.mLocation.getLatitude());
		  mLocation.setLongitude(other.mLocation.getLongitude());
		}
		if (other.mLocation.getAltitude() != -1)
		{
		  mLocation.setAltitude(other.getLocation().getAltitude());
		}

		mQuality = other.mQuality > -1 ? other.mQuality : mQuality;
		mSatelliteCount = other.mSatelliteCount > -1 ? other.mSatelliteCount : mSatelliteCount;
		mHorizontalDilutionOfPrecisiion = other.mHorizontalDilutionOfPrecisiion > -1 ? other.mHorizontalDilutionOfPrecisiion : mHorizontalDilutionOfPrecisiion;
		mVelocity = other.mVelocity > -1 ? other.mVelocity : mVelocity;
		mWahrerKurs = other.mWahrerKurs > -1 ? other.mWahrerKurs : mWahrerKurs;
	  }

	  public abstract float getPrecisionVertical();
	  public abstract long getTimeStamp();


	  public virtual void init()
	  {
		mNewGpRmc = false;
		mNewGpGpa = false;
	  }

	  public abstract bool setValue(int nr, string value);

	  public virtual string getTypeName()
	  {
		return "NOT";
	  }

	  public virtual bool isNewGpRmc()
	  {
		return mNewGpRmc;
	  }

	  public virtual bool isNewGpGga()
	  {
		return mNewGpGpa;
	  }

	  public override string ToString()
	  {
		return getTypeName() + " loc(" + getLocation() + ") Qy(" + getQuality() + ") Pr(" + getPrecision() + ") Sat(" + getSatelliteCount() + ")";
	  }

	  public virtual Coordinate getLocation()
	  {
		return mLocation;
	  }

	  public virtual void setLocation(Coordinate loc)
	  {
		mLocation = loc;
	  }

	  /// <summary>
	  /// Latitude or longitude of exactly 0, altitude, quality, course or speed of -1, or a
	  /// satellite count or HDOP of 0 makes the sentence incomplete.
	  /// </summary>
	  public virtual bool isComplete()
	  {
		return mLocation.getAltitude() != -1 && mLocation.getLatitude() != 0 && mLocation.getLongitude() != 0 && mQuality != -1 && mSatelliteCount != 0 && mHorizontalDilutionOfPrecisiion != 0 && mWahrerKurs != -1 && mVelocity != -1;
	  }

	  /// <summary>
	  /// Treats anything within 0.1 degrees of 0,0 on both axes as no fix: lat 0.05, lon -0.08
	  /// gives false; lat 0.05, lon 0.2 gives true.
	  /// </summary>
	  public virtual bool hasLocation()
	  {
		double lat = mLocation.getLatitude();
		double lon = mLocation.getLongitude();
		return lat > 0.1 || lon > 0.1 || lat < -0.1 || lon < -0.1;
	  }

	  public virtual float getSpeed()
	  {
		return mVelocity;
	  }

	  public virtual void setSpeed(float s)
	  {
		mVelocity = s;
	  }


	  public abstract shared.valderen.track.IGpsInformation cloneGpsInformation();

	  public virtual int getSatelliteCount()
	  {
		return mSatelliteCount;
	  }

	  public virtual int getLocationMethod()
	  {
		return 0;
	  }

	  public virtual float getPrecision()
	  {
		// HDOP 1.5 is reported as 150.
		return mHorizontalDilutionOfPrecisiion * 100;
	  }

	  public virtual void setPrecision(float p)
	  {
		mHorizontalDilutionOfPrecisiion = p / 100;
	  }


	  public virtual float getCourse()
	  {
		return mWahrerKurs;
	  }

	  public virtual void setCourse(float c)
	  {
		mWahrerKurs = c;
	  }


	  public virtual int getQuality()
	  {
		return mQuality;
	  }

	  /// <summary>
	  /// Returns the best level that either HDOP or the satellite count reaches; an HDOP of 0 or -1
	  /// is ignored. HDOP 2.5 with 3 satellites gives 3 through HDOP below 3; unknown HDOP with 5
	  /// satellites gives 3 through the count above 4.
	  /// </summary>
	  public virtual int getQualityLevel()
	  {
		bool hasPdilu = mHorizontalDilutionOfPrecisiion > 0;
		if ((hasPdilu && mHorizontalDilutionOfPrecisiion < 2) || mSatelliteCount > 5)
		{
		  return 4;
		}
		if ((hasPdilu && mHorizontalDilutionOfPrecisiion < 3) || mSatelliteCount > 4)
		{
		  return 3;
		}
		if ((hasPdilu && mHorizontalDilutionOfPrecisiion < 6) || mSatelliteCount > 3)
		{
		  return 2;
		}
		if ((hasPdilu && mHorizontalDilutionOfPrecisiion < 20) || mSatelliteCount > 2)
		{
		  return 1;
		}
		return 0;
	  }


	  public abstract void setNew(bool n);

	  /// <summary>
	  /// Digit character to value with no check; non-digits give values outside 0 to 9.
	  /// </summary>
	  public static int char2int(char ch)
	  {
		return ch - '0';
	  }

	  /// <summary>
	  /// Reads the first six characters as three two-digit numbers and ignores the rest:
	  /// "123519.00" gives [12, 35, 19]. Shorter input throws.
	  /// </summary>
	  public static int[] string2HoursMinutesSeconds(string str)
	  {
		int[] val = new int[3];
		if (str.Length < 6)
		{
		  throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0083, new string[]{str}));
		}
		val[0] = char2int(str[0]) * 10 + char2int(str[1]);
		val[1] = char2int(str[2]) * 10 + char2int(str[3]);
		val[2] = char2int(str[4]) * 10 + char2int(str[5]);
		return val;
	  }

	  /// <summary>
	  /// Dates use the same two-digit layout: "230394" gives [23, 3, 94].
	  /// </summary>
	  public static int[] string2DdMmYy(string str)
	  {
		return string2HoursMinutesSeconds(str);
	  }

	  /// <summary>
	  /// integer_len is the count of degree digits, 2 for latitude and 3 for longitude: "4807.038"
	  /// with 2 gives 48 + 7.038 / 60 ≈ 48.1173.
	  /// </summary>
	  public static float decodeDegreesMinutesString(string value, int integer_len)
	  {
		string deg_str = value.Substring(0, integer_len);
		string min_str = value.Substring(integer_len);
		return java.lang.IntegerJava.parseInt(deg_str) + java.lang.FloatJava.parseFloat(min_str) / 60F;
	  }


	  /// <summary>
	  /// N and E keep the sign, S and W negate it, and any other letter throws.
	  /// </summary>
	  public static float decodeDirectionCharacter(float value, char c)
	  {
		float retval = value;
		if (c == 'N' || c == 'E')
		{
		  return retval;
		}
		else if (c == 'S' || c == 'W')
		{
		  return retval * -1;
		}
		throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0084, new string[]{c.ToString() + ""}));
	  }

	  public virtual java.lang.Integer getBaroAltitude()
	  {
		return null;
	  }

	  public virtual LocationDescription getDescription()
	  {
		return null;
	  }

	  public SentenceBase()
	  {
		initMembers();
	  }

	}

}
