/*
 * Turns NMEA 0183 text into position sentences. Lines come either from an IGpsReader that delivers
 * lines itself or from a BufferedReader2 wrapped around its stream. processSentence only buffers
 * the newest GPGGA and GPRMC line, and requestCreateSentences parses the buffered lines through
 * parseSentence. Unless forced, it parses at most once per PARSE_INTERVALL milliseconds.
 * parseSentence checks the XOR checksum, starts each new sentence from the values of mLastSentence
 * and fills it by comma position, so mLastSentence gathers data from both sentence types.
 * readGpsInformation polls readSentence until it yields a sentence or gives up.
 */
namespace pelvabex.protocol.nmea0183
{
	using System;
	using IGpsInformation = shared.valderen.track.IGpsInformation;
	using BufferedReader2 = shared.valderen.io.BufferedReader2;
	using WmException = shared.valderen.util.WmException;
	using Executor = pelvabex.util.Executor;
	using Log = shared.valderen.util.Log;
	using PropertyTypeInfo = shared.valderen.util.PropertyTypeInfo;
	using PropertyValidator = shared.valderen.util.PropertyValidator;
	using StringHelper = shared.valderen.util.StringHelper;

	using IGpsProtocolHandler = pelvabex.gps.IGpsProtocolHandler;
	using IGpsReader = pelvabex.gps.IGpsReader;

	public class ProtocolHandler : java.lang.ObjectJava, IGpsProtocolHandler
	{

		public IGpsReader mGPSReader;
	  public BufferedReader2 mReader;
	  public SentenceBase mLastSentence;

	  /// <summary>
	  /// Reused split buffer of 16 slots; fields past the sixteenth are dropped by the clamp in
	  /// parseSentence.
	  /// </summary>
	  public string[] mItems;
	  /// <summary>
	  /// Counts sentences rejected for a checksum mismatch; nothing here resets it.
	  /// </summary>
	  public int mChecksumCounter;

	  public const string DEL = "$";
	  public java.io.InputStream mReaderStream;


	  public const string PROPERTY_GPS_BLOCKING = "blocking read";

	  public const int PARSE_INTERVALL = 200;
	  public string mStrGpGga;
	  public string mStrGpRmc;
	  /// <summary>
	  /// Milliseconds of the last parse; starting at 0 makes the first unforced request parse at
	  /// once.
	  /// </summary>
	  public long mLastCreateTime;


	  private void initMembers()
	  {
		mGPSReader = null;
		mReader = null;
		mLastSentence = null;
		mItems = new string[16];
		mStrGpGga = null;
		mStrGpRmc = null;
		mLastCreateTime = 0;
	  }

	  /// <summary>
	  /// A reader that supplies whole lines is kept as is; otherwise its stream is wrapped in a
	  /// BufferedReader2.
	  /// </summary>
	  public ProtocolHandler(IGpsReader r) : this()
	  {
		if (r.supportLines())
		{
		  mGPSReader = r;
		}
		else
		{
		  setInputStream(r.getInputStream());
		}
	  }

	  public ProtocolHandler()
	  {
		initMembers();
		try
		{
		  pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_GPS_BLOCKING, "true", new PropertyTypeInfo(8, 2, 162, shared.valderen.lang.StringTable.mBlockingRead, shared.valderen.lang.StringTable.mBlockingRead, null, pelvabex.util.PropertyManagerMe.RESTART_REQUIRED));
		}
		catch (Exception e)
		{
		  Log.logErrorNoUi("", e);
		}
	  }


	  public virtual void setReader(IGpsReader r)
	  {
		if (r.supportLines())
		{
		  mGPSReader = r;
		}
		else
		{
		  setInputStream(r.getInputStream());
		}
	  }

	  public virtual void setInputStream(java.io.InputStream @is)
	  {
		mReaderStream = @is;
		// Stays true if reading the property throws, so blocking reads are the fallback.
		bool blocking = true; // if scheduled task does blocking reads
		try
		{
		  blocking = pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_GPS_BLOCKING);
		}
		catch (Exception e)
		{
		  Log.logErrorNoUi("", e);
		}
		if (blocking)
		{
		  mReader = new BufferedReader2(new java.io.InputStreamReader(@is), 160);
		}
		else
		{
		  mReader = new BufferedReader2(new java.io.InputStreamReader(@is), @is, 160);
		}
	  }

	  /// <summary>
	  /// mReader takes precedence over mGPSReader. Because parsing is throttled, the returned
	  /// sentence can come from an earlier line than the one just read.
	  /// </summary>
	  public virtual SentenceBase readSentence()
	  {
		string line = null;
		if (mReader != null)
		{
		  line = mReader.readLine();
		}
		else
		{
		  line = mGPSReader.readLine();
		}
		if (line != null)
		{
		  Log.logNmeaInfo(line);
		  return readSentence(line);
		}
		return null;
	  }

	  public virtual void processSentence(string line)
	  {
		if (line == null)
		{
		  return;
		}
		// The "$" is removed so the type prefixes match; a later line of the same type replaces an
		// earlier one that has not been parsed yet.
		if (line.StartsWith(DEL, StringComparison.Ordinal))
		{
		  line = line.Substring(1);
		}
		if (line.StartsWith(SentenceGpGga.TYPE, StringComparison.Ordinal))
		{
		  mStrGpGga = line;
		}
		else if (line.StartsWith(SentenceGpRmc.TYPE, StringComparison.Ordinal))
		{
		  mStrGpRmc = line;
		}
	  }

	  public virtual void parseSentence(string line)
	  {

		// The "$" is stripped before checksumming, so it is left out of the XOR as the checksum
		// covers only the text between "$" and "*".
		if (line.StartsWith(DEL, StringComparison.Ordinal))
		{
		  line = line.Substring(1);
		}
		SentenceBase sentence = null;
		if (line.StartsWith(SentenceGpGga.TYPE, StringComparison.Ordinal))
		{
		  sentence = new SentenceGpGga();
		}
		else if (line.StartsWith(SentenceGpRmc.TYPE, StringComparison.Ordinal))
		{
		  sentence = new SentenceGpRmc();
		}
		if (sentence != null)
		{
		  // validate checksum
		  char[] chars = line.ToCharArray();
		  int checksum = 0;
		  int i;
		  // XOR of every character before "*". For "AB*03", 'A' (0x41) ^ 'B' (0x42) = 0x03,
		  // formatted "3", padded to "03", and compared to "03" ignoring case.
		  for (i = 0; i < chars.Length; i++)
		  {
			if (chars[i] == '*')
			{
			  break;
			}
			checksum = checksum ^ chars[i];
		  }
		  // A line without "*" is accepted unchecked; with "*", at least two characters must
		  // follow it.
		  if (i == chars.Length || (i + 2 < chars.Length && string.Equals(java.lang.IntegerJava.toHexString(checksum).PadLeft(2, '0'), line.Substring(i + 1, 2), StringComparison.OrdinalIgnoreCase)))
		  {
			// checksum ok
			if (mLastSentence != null)
			{
			  // Values the new line does not contain are carried over, so a GPRMC sentence keeps
			  // the altitude and satellite count from a preceding GPGGA.
			  sentence.transferValues(mLastSentence);
			}
			try
			{
			  int count = StringHelper.split(line, ',', mItems);
			  count = count > mItems.Length ? mItems.Length : count;
			  // Index 0, the type name, is skipped, so setValue receives only data fields.
			  for (int index = 1; index < count; index++)
			  {
				sentence.setValue(index, mItems[index]);
			  }
			  sentence.setNew(true);
			  mLastSentence = sentence;
			}
			catch (java.lang.IllegalArgumentException e)
			{
			  // A field that fails to parse discards the whole sentence and leaves mLastSentence
			  // as it was.
			  Log.logInfo("Invalid GPS data: " + line, 10);
			}
		  }
		  else
		  {
			// invalid checksum
			mChecksumCounter++;
		  }
		}
	  }

	  /// <summary>
	  /// Parses GPGGA before GPRMC, so when both are buffered, the GPRMC sentence becomes
	  /// mLastSentence and holds the merged values. With the last parse at 1000 ms, an unforced
	  /// call at 1150 returns and keeps the lines buffered; one at 1250 parses them.
	  /// </summary>
	  public virtual void requestCreateSentences(bool create)
	  {
		long now = System.SystemJava.currentTimeMillis();
		if (!create && (now - mLastCreateTime) > PARSE_INTERVALL)
		{
		  create = true;
		}
		if (!create)
		{
		  return;
		}
		if (mStrGpGga != null)
		{
		  parseSentence(mStrGpGga);
		  mStrGpGga = null;
		}
		if (mStrGpRmc != null)
		{
		  parseSentence(mStrGpRmc);
		  mStrGpRmc = null;
		}
		mLastCreateTime = now;
	  }

	  /// <summary>
	  /// Clears the buffers, keeps only the last GPGGA and GPRMC of the batch and forces a parse.
	  /// It returns a copy, so later parsing does not change what the caller holds.
	  /// </summary>
	  public virtual SentenceBase readSentence(string[] lines)
	  {
		mStrGpGga = null;
		mStrGpRmc = null;

		for (int i = 0; i < lines.Length; i++)
		{
		  processSentence(lines[i]);
		}

		if ((mStrGpGga != null) || (mStrGpRmc != null))
		{
		  requestCreateSentences(true);
		}
		return mLastSentence == null ? null : (SentenceBase) mLastSentence.cloneGpsInformation();
	  }

	  public virtual SentenceBase readSentence(string line)
	  {
		processSentence(line);
		if ((mStrGpGga != null) || (mStrGpRmc != null))
		{
		  requestCreateSentences(false);
		}

		return mLastSentence;
	  }



	  /// <summary>
	  /// Clears the new flags of the previous sentence first. The loop reads 101 times at most,
	  /// with counter 1 to 101 and a 60 ms sleep after each empty read, then throws with "101".
	  /// </summary>
	  public virtual IGpsInformation readGpsInformation()
	  {
		if (mReader == null && mGPSReader == null)
		{
		  throw new WmException(shared.valderen.lang.StringTable.mError_0081);
		}
		if (mLastSentence != null)
		{
		  mLastSentence.init();
		}
		int counter = 0;
		do
		{
		  counter++;
		  SentenceBase sentence = readSentence();
		  if (sentence != null)
		  {
			return sentence.cloneGpsInformation();
		  }
		  java.lang.Thread.sleep(60);
		} while (counter <= 100);
		throw new WmException(shared.valderen.lang.StringTable.mError_0082, "" + counter);
	  }

	}




}
