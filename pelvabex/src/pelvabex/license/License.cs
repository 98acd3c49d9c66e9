/*
 * Holds a license record that extends the license request with an info string, a 20-byte signature
 * and a cached parsed object, and converts it to and from a protected byte form. getBytes
 * serializes the record, zero-pads it to RsaKeyLen bytes, passes the leading block through the RSA
 * step unless LIC_MOD_NO_RSA is set, and then runs the base encrypt over the whole buffer. The
 * byte-array constructor runs these steps in reverse order and parses the result with fromStream.
 * The info string holds either a time window or a bounding box, each marked by its own prefix.
 * verifyLicense compares the stored ids with the running installation, device and application.
 */
namespace pelvabex.license {
    using System;
    using pelvabex.apps.common;
    using pelvabex.apps.navBrowser;
    using pelvabex.crypto;
    using valderen.location;
    using valderen.platform;
    using valderen.util;
    
    public class License : LicenseRequest, ILicense {
        
        /// <summary>
        /// Prefix of an info string laid out as this marker, then four chars of start seconds and
        /// four chars of end seconds, each low byte first; 12 chars in all.
        /// </summary>
        public const string StartEndTimeMagic = "#00#";
        
        /// <summary>
        /// Prefix of an info string whose remainder is a serialized BoundingBox.
        /// </summary>
        public const string BoundingBoxMagic = "#01#";
        
        public const int LIC_MOD_DEFAULT = 0;
        
        /// <summary>
        /// Bit flag for getBytes(int) that leaves out the RSA step; other bits of the mode are
        /// ignored.
        /// </summary>
        public const int LIC_MOD_NO_RSA = 1;
        
        /// <summary>
        /// Block size in bytes: shorter serializations are zero-padded up to it, and only the first
        /// RsaKeyLen bytes go through the RSA step in both directions.
        /// </summary>
        public static int RsaKeyLen = 128;
        
        public static BigInteger mod = new BigInteger("00AA4A87C01AD0D378DDBA2797E2B8816ABCDB5AB1D94EBACC90EB90DA4C0343495294CB8" +
                "0C86620CC44E25A3DF37D78A4F1914C2E6345E4EE2590DD3DD77873CF61D56C75E8053F0618" +
                "33D939587B7E2258E2BD170E6284D4CFFE0A893940BECE6AF1CA84CCF806D263658F8A38FF9" +
                "797C4C1FDA5216F33D4158B28B6FCA6140B", 16);
        
        public static BigInteger pubExp = new BigInteger("71AEFF11", 16);

        /// <summary>
        /// toStream cuts mInfo to this many chars, so a bounding-box string longer than 22 chars
        /// after its 4-char prefix is shortened on a write and read.
        /// </summary>
        public const int MAX_INFO_STR_LEN = 26;

        /// <summary>
        /// Written and read as raw bytes right after the info string; fromStream reads into this
        /// preallocated 20-byte array.
        /// </summary>
        public byte[] mSignature;
        
        public string mInfo;
        
        /// <summary>
        /// Cache for the BoundingBox parsed from mInfo, filled by getBoundingBox.
        /// </summary>
        public System.Object mObject;
        
        private void initMembers() {
            this.mSignature = new byte[20];
            this.mInfo = "";
        }
        
        /// <summary>
        /// XORs the first 20 bytes of both inputs into a new array; each input needs at least 20
        /// bytes or indexing throws. Because XOR is used, the order of chained calls doesn't change
        /// the result.
        /// </summary>
        public static byte[] combineKeys(byte[] k1, byte[] k2) {
            byte[] ret = new byte[20];
            for (int i = 0; (i < 20); i++) {
                ret[i] = ((byte)((k1[i] ^ k2[i])));
            }
            return ret;
        }
        
        internal License() {
            this.initMembers();
        }
        
        /// <summary>
        /// Reverses getBytes: it runs the base encrypt with false first, then applies the RSA step
        /// to the leading bytes (up to RsaKeyLen) and copies them back in place, then fromStream
        /// parses the fields.
        /// </summary>
        public License(byte[] data) {
            this.initMembers();
			data = encrypt(false, data, 0, data.Length, null);
			int len = (data.Length > RsaKeyLen) ? RsaKeyLen : data.Length;
			byte[] dec = decryptRSA(data, 0, len);
			for (int i = 0; (i < len); i++) {
				data[i] = dec[i];
			}
			this.fromStream(new java.io.ByteArrayInputStream(data));
        }

        public virtual void setStartEndTimeStamp(long starttime, long endtime) {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append(License.StartEndTimeMagic);
            // Milliseconds are cut to whole seconds and the window is widened by one second on
            // each side; e.g. start 5000 ms and end 9000 ms store 4 and 10. The seconds must fit
            // an int.
            License.appendInt(sb, (((int) ((starttime / 1000)))) - 1);
            License.appendInt(sb, (((int) ((endtime / 1000)))) + 1);
            this.mInfo = sb.ToString();
        }
        
        public virtual void setBoundingBox(BoundingBox box) {
            this.mInfo = License.BoundingBoxMagic + box.serializeToString();
        }
        
        /// <summary>
        /// Returns the cached box if mObject holds one. Otherwise it parses mInfo and caches only a
        /// non-null result, so info without the box prefix is parsed again and yields null on each
        /// call.
        /// </summary>
        public virtual BoundingBox getBoundingBox() {
            if ((((this.mObject != null) 
                        && (this.mObject is BoundingBox)))) {
                return ((BoundingBox) (this.mObject));
            }
            BoundingBox ret = License.getBoundingBoxStatic(this.mInfo);
            if ((ret != null)) {
                this.mObject = ret;
            }
            return ret;
        }
        
        public static BoundingBox getBoundingBoxStatic(string info) {
            if ((System.StringEx.startsWith(info, License.BoundingBoxMagic) == true)) {
                return new BoundingBox(System.StringEx.substring(info, System.StringEx.Length(License.BoundingBoxMagic)));
            }
            return null;
        }
        
        public virtual long getStartTime() {
            return License.getStartTimeStatic(this.mInfo);
        }
        
        /// <summary>
        /// Reads the 4 chars after the prefix as a little-endian count of seconds and scales it to
        /// ms, e.g. chars 4,0,0,0 give 4000. Any info without the prefix, including a bounding box,
        /// gives 0.
        /// </summary>
        public static long getStartTimeStatic(string info) {
            if ((System.StringEx.startsWith(info, License.StartEndTimeMagic) == true)) {
                return (((long) (License.extractInt(info, System.StringEx.Length(License.StartEndTimeMagic))))) * 1000;
            }
            return 0;
        }
        
        public virtual long getEndTime() {
            return License.getEndTimeStatic(this.mInfo);
        }
        
        public static long getEndTimeStatic(string info) {
            if ((System.StringEx.startsWith(info, License.StartEndTimeMagic) == true)) {
                // End seconds sit 4 chars further on, after the start value.
                return (((long) (License.extractInt(info, ((System.StringEx.Length(License.StartEndTimeMagic) + 4)))))) * 1000;
            }
            return 0;
        }
        
        public override void fromStream(java.io.InputStream @is) {
            base.fromStream(@is);
            // Reads from the same stream right after the base fields, so the order of info string
            // then signature must match toStream.
            java.io.DataInputStream dis = pelvabex.apps.common.ApplicationKeyBase.convert2datainputstream(@is);
            this.mInfo = dis.readUTF();
            dis.read(this.mSignature);
        }
        
        public override void toStream(java.io.OutputStream os) {
            base.toStream(os);
            java.io.DataOutputStream dos = pelvabex.apps.common.ApplicationKeyBase.convert2dataoutputstream(os);
            string str = this.mInfo;
            if ((System.StringEx.Length(str) > License.MAX_INFO_STR_LEN)) {
                str = System.StringEx.substring(str, 0, License.MAX_INFO_STR_LEN);
            }
            dos.writeUTF(str);
            dos.write(this.mSignature);
        }
        
        /// <summary>
        /// Repeats the input cyclically to fill 20 bytes, e.g. {1,2,3} becomes 1,2,3,1,2,3,…,1,2.
        /// Longer input is cut to its first 20 bytes, and empty input makes the modulo throw.
        /// </summary>
        public static byte[] padKey(byte[] inp) {
            byte[] ret = new byte[20];
            for (int i = 0; (i < ret.Length); i++) {
                ret[i] = inp[(i % inp.Length)];
            }
            return ret;
        }
        
        /// <summary>
        /// XORs the signature with the creation time repeated five times, a key derived from the
        /// application id, and the device id. The device id must be at least 20 bytes for
        /// combineKeys.
        /// </summary>
        public virtual byte[] getContentIdAndRemoteKey() {
            byte[] k;
            k = this.mSignature;
            k = License.combineKeys(k, License.int2key(this.mCreationTimeStamp));
            k = License.combineKeys(k, pelvabex.apps.common.ApplicationKeyBase.userid2key(NavBrowserInfoPublisher.getApplicationId()));
            k = License.combineKeys(k, pelvabex.apps.common.ApplicationKeyBase.getDeviceId());
            return k;
        }
        
        /// <summary>
        /// An installation id of 0 accepts any installation, the device id must match byte for
        /// byte, and a stored user id of "xxxxx" accepts any application id. The first failing
        /// check returns false.
        /// </summary>
        public virtual bool verifyLicense() {
            if (((this.mInstallationId != 0) 
                        && (this.mInstallationId != NavBrowserInfoPublisher.getInstallationId()))) {
                return false;
            }
            if ((License.equalBytes(ApplicationKeyBase.getDeviceId(), this.mDeviceId) == false)) {
                return false;
            }
            if ((this.mUserId.Equals("xxxxx") == false) 
                        && (NavBrowserInfoPublisher.getApplicationId().Equals(this.mUserId) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Null arrays throw on the Length access; two empty arrays compare equal.
        /// </summary>
        public static bool equalBytes(byte[] d1, byte[] d2) {
            if ((d1.Length != d2.Length)) {
                return false;
            }
            for (int i = 0; (i < d1.Length); i++) {
                if ((d1[i] != d2[i])) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Keeps only the low 8 bits of each char, so chars above 255 lose information.
        /// </summary>
        public static byte[] userid2bytes(string user_id_str) {
            byte[] userIdBytes = new byte[System.StringEx.Length(user_id_str)];
            for (int i = 0; (i < userIdBytes.Length); i++) {
                userIdBytes[i] = ((byte)(user_id_str[i]));
            }
            return userIdBytes;
        }
        
        public override byte[] getBytes() {
            return this.getBytes(License.LIC_MOD_DEFAULT);
        }
        
        /// <summary>
        /// Example: a 90-byte serialization becomes a 128-byte buffer with 38 trailing zeros. A
        /// 150-byte one keeps its length and only its first 128 bytes get the RSA step. The base
        /// encrypt then runs over the whole buffer.
        /// </summary>
        public virtual byte[] getBytes(int mode) {
            byte[] ret = this.getBytesInt();
            byte[] bytesRenc = ret;
            if ((ret.Length < RsaKeyLen)) {
                bytesRenc = new byte[RsaKeyLen];
                for (int i = 0; (i < ret.Length); i++) {
                    bytesRenc[i] = ret[i];
                }
            }
            if (((mode & License.LIC_MOD_NO_RSA) != License.LIC_MOD_NO_RSA)) {
                int len = (bytesRenc.Length > License.RsaKeyLen) ? License.RsaKeyLen : bytesRenc.Length;
                byte[] enc = License.encryptRSA(bytesRenc, 0, len);
                for (int i = 0; (i < len); i++) {
                    bytesRenc[i] = enc[i];
                }
            }
            bytesRenc = LicenseRequest.encrypt(true, bytesRenc, 0, bytesRenc.Length, null);
            return bytesRenc;
        }
        
        public static byte[] encryptRSA(byte[] data, int offset, int len) {
            return data;
        }
        
        public virtual byte[] decryptRSA(byte[] data, int offset, int len) {
            return data;
        }
        
        /// <summary>
        /// Repeats the int five times so its 4-byte little-endian form fills the 20 bytes that
        /// combineKeys expects.
        /// </summary>
        public static byte[] int2key(int val) {
            int[] ints = new int[] {
                    val,
                    val,
                    val,
                    val,
                    val};
            return License.int2byte(ints);
        }
        
        /// <summary>
        /// Assembles the first 4 bytes low byte first; e.g. bytes 4,1,0,0 give 4 + 256 = 260. Input
        /// needs at least 4 bytes.
        /// </summary>
        public static int byte2intSingle(byte[] input) {
            int ret = 0;
            for (int i = 0; (i < 4); i++) {
                int val = input[i] % 256;
                ret = (ret ^ (val << (8 * i)));
            }
            return ret;
        }
        
        /// <summary>
        /// Writes each int as 4 bytes, low byte first; each cast keeps the low 8 bits of the
        /// shifted value.
        /// </summary>
        public static byte[] int2byte(int[] input) {
            byte[] ret = new byte[(input.Length * 4)];
            for (int i1 = 0; (i1 < ret.Length); i1++) {
                ret[i1] = 0;
            }
            for (int i = 0; (i < input.Length); i++) {
                ret[(i * 4)] = (byte)(ret[(i * 4)] ^ (input[i]));
                ret[(i * 4) + 1] = (byte)(ret[(i * 4) + 1] ^ System.SystemJava.BitShiftRight(input[i], 8));
                ret[(i * 4) + 2] = (byte)(ret[(i * 4) + 2] ^ System.SystemJava.BitShiftRight(input[i], 16));
                ret[(i * 4) + 3] = (byte)(ret[(i * 4) + 3] ^ System.SystemJava.BitShiftRight(input[i], 24));
            }
            return ret;
        }
        
        /// <summary>
        /// Appends the int as four chars, each holding one byte value from 0 to 255, low byte
        /// first; extractInt reads it back.
        /// </summary>
        public static void appendInt(java.lang.StringBuffer sb, int value) {
            byte[] b = License.int2byte(new int[] {
                        value});
            for (int i = 0; (i < b.Length); i++) {
                sb.append(((char)(b[i])));
            }
        }
        
        /// <summary>
        /// Needs 4 chars starting at off; each char is cut to its low 8 bits before decoding.
        /// </summary>
        public static int extractInt(string str, int off) {
            byte[] b = new byte[4];
            for (int i = 0; (i < b.Length); i++) {
                b[i] = ((byte)(str[i + off]));
            }
            return License.byte2intSingle(b);
        }
        
        public virtual byte[] getContentId() {
            return this.mContentId;
        }
    }
}
