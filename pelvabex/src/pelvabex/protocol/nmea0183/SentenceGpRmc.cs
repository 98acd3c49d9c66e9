/*
 * Parses the GPRMC fields into the shared base state: time, status, position, speed, course and
 * mode. Speed is converted from knots, and the mode letter is mapped onto the same quality scale
 * that GPGGA uses.
 */
namespace pelvabex.protocol.nmea0183
{
	using IGpsInformation = shared.valderen.track.IGpsInformation;



	public class SentenceGpRmc : SentenceBase
	{

	  public const string TYPE = "GPRMC";

	  /// <summary>
	  /// Hours, minutes and seconds from field 1; null until set.
	  /// </summary>
	  public int[] mhhmmss;
	  /// <summary>
	  /// True when the status field is 'V'.
	  /// </summary>
	  public bool mReceivedWarning;
	  public char mModus;

	  private void initMembers()
	  {
		mhhmmss = null;
		mReceivedWarning = false;
		mModus = ' ';
	  }

	  public override string getTypeName()
	  {
		return TYPE;
	  }

	  public override void setNew(bool n)
	  {
		mNewGpRmc = n;
	  }

	  public override float getPrecisionVertical()
	  {
		return 0;
	  }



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
			  throw new java.lang.RuntimeException("Invalid value 0 (typename): " + value);
			}
			break;
		  case 1 :
			mhhmmss = SentenceBase.string2HoursMinutesSeconds(value);
			break;
		  case 2 :
			mReceivedWarning = (value[0] == 'V');
			break;
		  case 3 :
			mLocation.setLatitude(decodeDegreesMinutesString(value, 2));
			break;
		  case 4 :
			mLocation.setLatitude(decodeDirectionCharacter((float) mLocation.getLatitude(), value[0]));
			break;
		  case 5 :
			mLocation.setLongitude(decodeDegreesMinutesString(value, 3));
			break;
		  case 6 :
			mLocation.setLongitude(decodeDirectionCharacter((float) mLocation.getLongitude(), value[0]));
			break;
		  case 7 :
			// Knots to metres per second: 10 knots gives 5.144.
			mVelocity = java.lang.FloatJava.parseFloat(value) * 0.5144F;
			break;
		  case 8 :
			mWahrerKurs = java.lang.FloatJava.parseFloat(value);
			break;
		  case 9 :
			return false;
		  case 10 :
			return false;
		  case 11 :
			return false;
		  case 12 :
			// Mode letter to quality: A or D give 2, E gives 1, N gives 0, and any other letter
			// gives -1.
			char mode = value[0];
			if (mode == 'A' || mode == 'D')
			{
			  mQuality = 2;
			}
			else if (mode == 'N')
			{
			  mQuality = 0;
			}
			else if (mode == 'E')
			{
			  mQuality = 1;
			}
			else
			{
			  mQuality = -1;
			}
			break;
		}
		return true;
	  }

	  /// <summary>
	  /// Only base values and the new flags are copied, so the copy's time is null and its warning
	  /// flag false.
	  /// </summary>
	  public override IGpsInformation cloneGpsInformation()
	  {
		SentenceGpRmc s = new SentenceGpRmc();
		s.transferValues(this);
		s.mNewGpGpa = mNewGpGpa;
		s.mNewGpRmc = mNewGpRmc;
		return s;
	  }

	  public override long getTimeStamp()
	  {
		return -1;
	  }

	  public SentenceGpRmc()
	  {
		initMembers();
	  }
	}

}
