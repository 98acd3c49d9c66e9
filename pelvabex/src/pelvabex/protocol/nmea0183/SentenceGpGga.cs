/*
 * Parses the GPGGA fields into the shared base state: position, fix quality, satellite count, HDOP
 * and altitude. setValue handles one comma-separated field per call and returns false for empty or
 * ignored fields.
 */
namespace pelvabex.protocol.nmea0183
{
	using IGpsInformation = shared.valderen.track.IGpsInformation;



	public class SentenceGpGga : SentenceBase
	{

	  public const string TYPE = "GPGGA";

	  public override string getTypeName()
	  {
		return TYPE;
	  }

	  public override float getPrecisionVertical()
	  {
		return 0;
	  }

	  public override void setNew(bool n)
	  {
		mNewGpGpa = n;
	  }


	  /// <summary>
	  /// An empty field returns false and keeps the value carried over by transferValues. Fields 3
	  /// and 5 apply the sign to the value fields 2 and 4 already set, so they depend on ascending
	  /// call order.
	  /// </summary>
	  public override bool setValue(int nr, string value)
	  {
		if (value == null || value.Length == 0)
		{
		  return false;
		}
		switch (nr)
		{
		  case 0 :
			if (!value.Equals(TYPE))
			{
			  throw new java.lang.IllegalArgumentException("Invalid value 0 (typename): " + value);
			}
			break;
		  case 1 :
			return false;
		  case 2 :
			mLocation.setLatitude(decodeDegreesMinutesString(value, 2));
			break;
		  case 3 :
			mLocation.setLatitude(decodeDirectionCharacter((float) mLocation.getLatitude(), value[0]));
			break;
		  case 4 :
			mLocation.setLongitude(decodeDegreesMinutesString(value, 3));
			break;
		  case 5 :
			mLocation.setLongitude(decodeDirectionCharacter((float) mLocation.getLongitude(), value[0]));
			break;
		  case 6 :
			// Maps the fix indicator onto the internal scale: no fix 0 gives 0, estimated 6 gives
			// 1, GPS 1 gives 2 and differential 2 gives 3; anything else is unknown.
			switch (java.lang.IntegerJava.parseInt(value))
			{
			  case 0:
				mQuality = 0;
				break;
			  case 1:
				mQuality = 2;
				break;
			  case 2:
				mQuality = 3;
				break;
			  case 6:
				mQuality = 1;
				break;
			  default:
				mQuality = -1;
				break;
			}
			break;
		  case 7 :
			mSatelliteCount = java.lang.IntegerJava.parseInt(value);
			break;
		  case 8 :
			mHorizontalDilutionOfPrecisiion = java.lang.FloatJava.parseFloat(value);
			break;
		  case 9 :
			mLocation.setAltitude(java.lang.FloatJava.parseFloat(value));
			break;
		  case 10 :
			// Altitude must be in metres; any other unit throws and the sentence is discarded.
			if (value[0] != 'M')
			{
			  throw new java.lang.IllegalArgumentException("Unexpected value: " + value);
			}
			break;
		  case 11 :
			return false;
		  case 12 :
			return false;
		}
		return true;
	  }

	  /// <summary>
	  /// The copy has merged values and both new flags, but no reference to this object's location.
	  /// </summary>
	  public override IGpsInformation cloneGpsInformation()
	  {
		SentenceGpGga s = new SentenceGpGga();
		s.transferValues(this);
		s.mNewGpGpa = mNewGpGpa;
		s.mNewGpRmc = mNewGpRmc;
		return s;
	  }

	  public override long getTimeStamp()
	  {
		return -1;
	  }
	}

}
