using System;
using LicenseRequest = pelvabex.license.LicenseRequest;
namespace shared.valderen.license {

	using shared.valderen.location;
	using shared.valderen.util;
	using shared.valderen.crypt;
	using shared.valderen;
    using shared.valderen.io;

	/**
	 * This class encapsulates a full license
	 * containing a LicenseRequest including an User ID, Device ID,  Content ID
	 * a timestamp and further informations about the license.
	 */
	public class License : LicenseRequest,ILicense {
		/** The license signature (20 bytes) */
		public byte[] mSignature;

		/** Additional information about the license in the form of a string */
		public String mInfo;

		/** Cached object extracted from the info string */
		public object mObject;

		/** Magic for start and end time info */
		public const String StartEndTimeMagic = "#00#";
		/** Magic for BoundingBox info */
		public const String BoundingBoxMagic = "#01#";

		/** A license modifier - constructs the license as usual */
		public const int LIC_MOD_DEFAULT = 0;

		/** A license modifier - skips generating RSA keys and signature creation. Useful
		 * for testing purposes.
		 */
		public const  int LIC_MOD_NO_RSA = 1;

		/** Maximum length for the info string */
		public const int MAX_INFO_STR_LEN = 26;

		/** Generating common keys by combining keys */
		public static byte[] combineKeys(byte[] k1, byte[] k2)
		{
			byte[] r = new byte[20];

			for (int i = 0; i<20; i++) r[i] = (byte)(k1[i] ^ k2[i]);

			return r;
		}

		private void initMembers()
		{
			mSignature = new byte[20];
			mInfo = "";
		}
		public License()
		{
            initMembers();
		}

		public virtual void setStartEndTimeStamp(long starttime, long endtime)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(StartEndTimeMagic);
			appendInt(sb, (int)(starttime/1000) - 1 );
			appendInt(sb, (int)(endtime/1000) + 1 );
			mInfo = sb.ToString();
		}

	    public virtual void setBoundingBox(BoundingBox box)
	    {
		    mInfo = BoundingBoxMagic + box.serializeToString();
	    }

        public virtual BoundingBox getBoundingBox()
	    {
		    if (mObject != null && mObject is BoundingBox)
		        return (BoundingBox)mObject;

		    BoundingBox retv = getBoundingBoxStatic(mInfo);

	        if (retv != null)
	            mObject = retv;

		    return retv;
	    }

	    /** Extracts and returns Bounding Box from the given content.
	     * @param info - the content string
	     * @return The bounding box or null if the content does not support the bounding box.
	     */
	    public static BoundingBox getBoundingBoxStatic(String info)
	    {
		    if (StringEx.startsWith(info, BoundingBoxMagic)) {
			    return new BoundingBox(StringEx.substring(info, BoundingBoxMagic.Length));
            }
            return null;
	    }

	    public virtual long getStartTime()
	    {
		    return getStartTimeStatic(mInfo);
	    }

	    public static long getStartTimeStatic(String info)
	    {
		    if (StringEx.startsWith(info, StartEndTimeMagic)) {
			    return extractInt(info, StartEndTimeMagic.Length) * 1000L;
            }
            return 0;
	    }

	    public virtual long getEndTime()
	    {
		    return getEndTimeStatic(mInfo);
	    }

	    public static long getEndTimeStatic(String info)
	    {
		    if (StringEx.startsWith(info, StartEndTimeMagic)) {
			    return extractInt(info, StartEndTimeMagic.Length+4) * 1000L ;
            }
            return 0;
	    }

		/** Reads the license from a stream */
		override public void fromStream(java.io.InputStream @is) {
			base.fromStream(@is);
            java.io.DataInputStream dis = KeyCreator.convert2datainputstream(@is);
			mInfo = dis.readUTF();
			dis.read(mSignature);
		}

		/**
		 * @param r The LicenseRequest
		 * @param remote_key The remote key combined into the signature
		 * @param info Additional information about the license
		 */
		public License(LicenseRequest r,byte[] remote_key,String info)
			: base(r)
        {
            initMembers();
            mSignature = combineKeys(mSignature, int2key(mCreationTimeStamp));
			mSignature = combineKeys(mSignature, KeyCreator.userid2key(mUserId));
			mSignature = combineKeys(mSignature, mDeviceId);
			mSignature = combineKeys(mSignature, mContentId);
			mSignature = combineKeys(mSignature, remote_key);
			mInfo = info;
		}

		/** Writes the license to a stream */
		override public void toStream(java.io.OutputStream os) {
			base.toStream(os);
            java.io.DataOutputStream dos = KeyCreator.convert2dataoutputstream(os);
			String s = mInfo;
			if (s.Length > MAX_INFO_STR_LEN)
				s = StringEx.substring(s, 0, MAX_INFO_STR_LEN);
			dos.writeUTF(s);
			dos.write(mSignature);
		}

		/** The RSA raw keys are of size RsaKeyLength
		 * this methods prolongs or cuts until a standardized 20 bytes key has arisen */
		public static byte[] padKey(byte[] inp)
		{
			byte[] op = new byte[20];
			for (int i=0; i<op.Length;i++)
				op[i] = inp[i%inp.Length];

			return op;
		}

		/** Compares 2 byte arrays in a safe way */
		public static bool equalBytes(byte[] d1, byte[] d2)
		{
			if (d1.Length != d2.Length)
				return false;

			for (int i=0; i<d1.Length; i++) {
				if (d1[i] != d2[i])
					return false;
			}
			return true;
		}

		/** Returns a byte[] array with the given userid as content */
		public static byte[] userid2bytes(String user_id_str)
		{
			byte[] r = new byte[user_id_str.Length];
			for (int i=0;i<20;i++)
				r[i] = (byte)StringEx.charAt(user_id_str, i);

			return r;
		}

        /** RSA key length */
        public static int RsaKeyLen = 128;

		/** Constructs a 20-byte array from an integer's value */
		public static byte[] int2key(int val)
        {
            return int2byte(new int[] { val, val, val, val, val });
		}

		public static int byte2intSingle(byte[] input)
		{
			int ret = 0;
			for(int i = 0; i < 4; i++)
			{
				int byte16 = input[i] & 0xff;
				ret ^= (byte16 << (8 * i));
			}
			return ret;
		}

		/** Mixes an int array into one byte array */
		public static byte[] int2byte(int[] input)
		{
			byte[] ret = new byte[input.Length * 4];
			for(int i = 0; i < ret.Length; i++)
				ret[i] = 0;
			for(int i = 0; i < input.Length; i++)
			{
				ret[i * 4] ^= (byte)(input[i] >> 0 & 0xff);
				ret[i * 4 + 1] ^= (byte)(input[i] >> 8 & 0xff);
				ret[i * 4 + 2] ^= (byte)(input[i] >> 16 & 0xff);
				ret[i * 4 + 3] ^= (byte)(input[i] >> 24 & 0xff);
			}

			return ret;
		}

		/** Appends an integer to a string buffer */
		public static void appendInt(java.lang.StringBuffer sb, int value)
		{
			byte[] bytes = int2byte(new int[]{value});
			for (int i=0; i < bytes.Length; i++)
				sb.append((char)bytes[i]);
		}

		/** Extract an integer from a string at an offset */
		public static int extractInt(String str, int off)
		{
			byte[] b = new byte[4];
			for (int i=0;i<b.Length;i++) {
				b[i] = (byte)StringEx.charAt(str, off+i);
			}
			return byte2intSingle(b);
		}

        /** 
         * get the content id of the license
         */
        public virtual byte[] getContentId()
        {
            return mContentId;
        }
	}


}
