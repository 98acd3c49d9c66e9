/*
 * Builds, serializes and encrypts a license request record, and parses one back from encrypted
 * bytes. A request carries a version, a creation time in seconds, an operation byte and a language
 * byte, an installation id, a user id string, three 20-byte ids for device, content and license,
 * and a remote key number. getBytes runs toStream through getBytesInt and then encrypt(true). The
 * byte[] constructor runs encrypt(false) and then fromStream. The two are inverses only while
 * fromStream reads the fields in the order toStream writes them.
 */
using System;
using java.lang;
using java.io;
using java.util;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using pelvabex.io;
using pelvabex.util;

namespace pelvabex.license
{
	public class LicenseRequest : ApplicationKeyBase
	{
		/// <summary>
		/// Length of each of the three id arrays. fromStream reads exactly this many bytes per id,
		/// so arrays written by toStream must have this length for a round trip to line up.
		/// </summary>
		public const int KEY_LEN = 20;

		public static short TYPE_LICENSE = 512;

		public const int VERSION_REQUEST_START = 30000;

		public const byte LANGUAGE_ID_ENGLISH = 0;

		public const byte LANGUAGE_ID_GERMAN = 1;

		public const byte LANGUAGE_ID_LAST = 2;

		public const byte OPERATION_NO = 0;

		public const byte OPERATION_CLEAR_LICENSES = 1;

		//======================================

		public int mVersion;

		public int mCreationTimeStamp;

		public byte mSpecialOperation;

		public byte mLanguageId;

		public int mInstallationId;

		public string mUserId;

		public byte[] mDeviceId;

		public byte[] mContentId;

		public byte[] mLicenseId;

		public int mRemoteKeyNr;

        /// <summary>
        /// Defaults shared by every constructor: version 30001, which still fits the signed short
        /// that toStream writes (at most 32767), English as the language, and null ids.
        /// </summary>
        private void initMembers()
        {
            this.mVersion = VERSION_REQUEST_START + 1;
            this.mCreationTimeStamp = 0;
            this.mSpecialOperation = OPERATION_NO;
            this.mLanguageId = LANGUAGE_ID_ENGLISH;
            this.mInstallationId = 0;
            this.mUserId = "";
            this.mDeviceId = null;
            this.mContentId = null;
            this.mLicenseId = null;
            this.mRemoteKeyNr = 0;
        }

        //===================================================
        public virtual bool isValidContentId()
        {
            // True only for a non-null array holding at least one nonzero byte; an empty array or
            // one of only zeros counts as invalid.
            if (this.mContentId == null)
            {
                return false;
            }
            for (int i = 0; i < this.mContentId.Length; i++)
            {
                if (this.mContentId[i] != 0)
                {
                    return true;
                }
            }
            return false;
        }

        public virtual int getGroupIdShort()
        {
            return getGroupIdShortFromLicenseId(this.mLicenseId);
        }
        //========================================================
        public static int getGroupIdShortFromLicenseId(byte[] bytes)
        {
            // Combines the int that byte2int reads from the start of the array with the last byte
            // taken as unsigned. For an int of 5 and a last byte of 0x81 the result is 5 * 256 +
            // 129 = 1409. Ints above 8388607 overflow the multiply and wrap.
            int int_val = ApplicationKeyBase.byte2int(bytes, 0);
            int x_val = int_val * 256 + (bytes[bytes.Length - 1] & 255);
            return x_val;
        }
        //========================================================
        public LicenseRequest(byte[] content_id, byte[] license_id, int remote_key_nr)
            : this(content_id, license_id, remote_key_nr, NavBrowserInfoPublisher.getApplicationId(), getDeviceId(), NavBrowserInfoPublisher.getInstallationId())
        {
        }

        /// <summary>
        /// Field-by-field copy. The three id arrays are shared by reference, so changing bytes in
        /// one request's arrays also changes them in the copy.
        /// </summary>
        public LicenseRequest(LicenseRequest other)
        {
            this.initMembers();
            this.mVersion = other.mVersion;
            this.mCreationTimeStamp = other.mCreationTimeStamp;
            this.mSpecialOperation = other.mSpecialOperation;
            this.mLanguageId = other.mLanguageId;
            this.mInstallationId = other.mInstallationId;
            this.mUserId = other.mUserId;
            this.mDeviceId = other.mDeviceId;
            this.mContentId = other.mContentId;
            this.mLicenseId = other.mLicenseId;
            this.mRemoteKeyNr = other.mRemoteKeyNr;
        }

        public LicenseRequest(byte[] content_id, byte[] license_id, int remote_key_nr, string user_id, byte[] device_id, int installation_id)
        {
            this.initMembers();
            // Seconds since the Unix epoch, truncated to an int.
            this.mCreationTimeStamp = (int)(new Date().getTime() / 1000);
            this.mInstallationId = installation_id;
            string curlang = System.StringEx.toLowerCase("German");
            if (curlang.Equals("german"))
            {
                this.mLanguageId = LANGUAGE_ID_GERMAN;
            }
            this.mContentId = content_id;
            this.mLicenseId = license_id;
            this.mRemoteKeyNr = remote_key_nr;
            this.mUserId = user_id;
            this.mDeviceId = device_id;
        }

        /// <summary>
        /// Decrypts the given bytes with encrypt(false) and parses them. Since encrypt returns the
        /// array it was given, fromStream reads the caller's own array.
        /// </summary>
        public LicenseRequest(byte[] data)
        {
            this.initMembers();
            this.fromStream(new ByteArrayInputStream(encrypt(false, data, 0, data.Length, null)));
        }
        //========================================================
        protected LicenseRequest()
        {
            this.initMembers();
        }

        /// <summary>
        /// Reads the fields in the exact order toStream writes them: short version, int time, two
        /// bytes, int installation id, UTF user id, the device, content and license ids of KEY_LEN
        /// bytes each, then the remote key number. Fresh arrays are allocated here, replacing any
        /// previous ones.
        /// </summary>
        public virtual void fromStream(InputStream is2)
        {
            try
            {
                DataInputStream i = convert2datainputstream(is2);
                this.mVersion = i.readShort();
                this.mCreationTimeStamp = i.readInt();
                this.mSpecialOperation = i.readByte();
                this.mLanguageId = i.readByte();
                this.mInstallationId = i.readInt();
                this.mDeviceId = new byte[KEY_LEN];
                this.mContentId = new byte[KEY_LEN];
                this.mLicenseId = new byte[KEY_LEN];
                this.mUserId = i.readUTF();
                i.read(this.mDeviceId);
                i.read(this.mContentId);
                i.read(this.mLicenseId);
                this.mRemoteKeyNr = i.readInt();
            }
            catch (Exception e)
            {
                // Any read failure, including a stream that ends early, surfaces as a plain
                // Exception whose message includes the original one.
                throw new Exception("LicenseRequest.fromStream " + e);
            }

        }

        /// <summary>
        /// The three id arrays must be set before this call. They are written at their current
        /// lengths with no length prefix, so only KEY_LEN-byte arrays parse back correctly.
        /// </summary>
        public virtual void toStream(OutputStream os)
        {
            DataOutputStream o = convert2dataoutputstream(os);
            o.writeShort(this.mVersion);
            o.writeInt(this.mCreationTimeStamp);
            o.writeByte(this.mSpecialOperation);
            o.writeByte(this.mLanguageId);
            o.writeInt(this.mInstallationId);
            o.writeUTF(this.mUserId);
            o.write(this.mDeviceId);
            o.write(this.mContentId);
            o.write(this.mLicenseId);
            o.writeInt(this.mRemoteKeyNr);
        }

        /// <summary>
        /// Takes the unencrypted layout from getBytesInt and encrypts it; the byte[] constructor
        /// reverses this.
        /// </summary>
        public virtual byte[] getBytes()
        {
            byte[] bytes = this.getBytesInt();
            return encrypt(true, bytes, 0, bytes.Length, null);
        }
        //====================================================
        public virtual byte[] getBytesInt()
        {
            ByteArrayOutputStream os = new ByteArrayOutputStream();
            this.toStream(os);
            return os.toByteArray();
        }

        /// <summary>
        /// Sets up a SealLight with a key from ApplicationKeyEx.generate. With f true it encrypts
        /// the range offset..offset+len of data, otherwise it decrypts that range. The data array
        /// itself is returned, never a new array.
        /// </summary>
        public static byte[] encrypt(bool f, byte[] data, int offset, int len, byte[] pre_key)
        {
            byte[] key = new byte[KEY_LEN];
            key = ApplicationKeyEx.generate(key);
            
            shared.valderen.crypt.SealLight s = new shared.valderen.crypt.SealLight();
            
            s.seal_key(key, 0);
            if (f)
            {
                s.seal_encrypt(data, offset, len);
            }
            else
            {
                s.seal_decrypt(data, offset, len);
            }
            return data;
        }
	}
}
