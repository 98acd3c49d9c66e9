/*
 * Derives fixed 20-byte keys and integer ids from user ids, content ids and device identifiers. It
 * pads inputs cyclically to KEY_LEN bytes and combines them bytewise with XOR. Strings become keys
 * by taking the low byte of each character, keys become ints by reading them as five little-endian
 * 32-bit words, and an id is the XOR of those words. The device id is resolved through a chain of
 * sources (an override field, the platform, stored properties, and finally the Bluetooth address),
 * and the result is written back to properties so later calls reuse it. Failures there are
 * rethrown with a shared error text prepended.
 */
namespace pelvabex.apps.common
{
    using StringTable = shared.valderen.lang.StringTable;
    using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
    using StringHelper = shared.valderen.util.StringHelper;
    using Platform = valderen.platform.Platform;

    public class ApplicationKeyBase : java.lang.ObjectJava
    {
        /// <summary>
        /// Property keys under which getDeviceId and getDeviceIdBluetooth persist their hex-encoded
        /// ids.
        /// </summary>
        public const string PROPERTY_DEVICE_ID = "PROP0002";
        public const string PROPERTY_DEVICE_ID_BT = "PROP0001";

        /// <summary>
        /// Every key built here is padded or cut to this many bytes, which byte2int reads as
        /// exactly five 4-byte words.
        /// </summary>
        public const int KEY_LEN = 20;

        /// <summary>
        /// Reads the first 20 bytes as five little-endian ints, lowest byte first; for example
        /// bytes 01 02 03 04 give 0x04030201. Input shorter than 20 bytes throws an index error.
        /// </summary>
        public static int[] byte2int(byte[] input)
        {
            // 4 byte = 1 int
            int[] result = new int[5];

            for (int i = 0; i < 5; i++)
            {
                result[i] = 0;
                for (int j = 0; j < 4; j++)
                {
                    int val = input[(i * 4) + j] & 0xFF;
                    result[i] = result[i] ^ (val << (8 * j));
                }
            }
            return result;
        }

        public static int byte2int(byte[] input, int offset)
        {
            // 4 byte = 1 int
            int result = 0;

            for (int j = 0; j < 4; j++)
            {
                int val = input[j] & 0xFF;
                result = result ^ (val << (8 * j));
            }
            return result;
        }

        /// <summary>
        /// Inverse of byte2int: each int becomes four little-endian bytes, so n ints give 4n bytes,
        /// and the byte cast keeps only the low 8 bits of each shift. XOR into the zeroed array
        /// acts as a plain store.
        /// </summary>
        public static byte[] int2byte(int[] input)
        {
            byte[] result = new byte[input.Length * 4];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = 0;
            }

            for (int i = 0; i < input.Length; i++)
            {
                result[(i * 4) + 0] ^= (byte) (input[i] >> 0);
                result[(i * 4) + 1] ^= (byte) (input[i] >> 8);
                result[(i * 4) + 2] ^= (byte) (input[i] >> 16);
                result[(i * 4) + 3] ^= (byte) (input[i] >> 24);
            }
            return result;
        }

        public static byte[] int2byte(int input)
        {
            // Repeating the value five times yields a full 20-byte key.
            return int2byte(new int[] {input, input, input, input, input});
        }

        public class KeyPair : java.lang.ObjectJava
        {
            public int KeyId;
            public byte[] Key;
        }

        /// <summary>
        /// Pads or cuts the key to 20 bytes, then XORs its five words into one int, so any keys
        /// whose words XOR to the same value share an id.
        /// </summary>
        public static int key2id(byte[] key)
        {
            key = ensureKeyLength(key);
            int[] k = byte2int(key);
            int id = 0;
            for (int i = 0; i < k.Length; i++)
            {
                id ^= k[i];
            }
            return id;
        }

        /// <summary>
        /// Returns the same array if it already has 20 bytes. Otherwise it builds a new one by
        /// repeating the input cyclically, so an 8-byte input gives bytes 0..7, 0..7, 0..3, and a
        /// 25-byte input keeps its first 20. The input must be non-empty because the index is taken
        /// modulo its length.
        /// </summary>
        public static byte[] ensureKeyLength(byte[] inputE)
        {
            byte[] ret = inputE;

            if(ret.Length != KEY_LEN)
            {
                int iLenE = inputE.Length;
                ret = new byte[KEY_LEN];
                for (int l = 0; l < ret.Length; l++)
                {
                    ret[l] = inputE[l % iLenE];
                }
            }
            return ret;
        }

        /// <summary>
        /// Null or whitespace-only input is replaced by a fixed filler, and strings already at
        /// least exp_len long are returned unchanged, not cut. Shorter strings are repeated
        /// cyclically: "abc" with exp_len 7 becomes "abcabca".
        /// </summary>
        public static string padStringSpacy(string input, int exp_len)
        {
            if (input == null || System.StringEx.Length(System.StringEx.trim(input)) == 0)
            {
                input = "xxxxx";
            }

            if (System.StringEx.Length(input) >= exp_len)
            {
                return input;
            }

            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            int size = System.StringEx.Length(input);
            for(int i = 0; i < exp_len; i++)
            {
                sb.append(System.StringEx.charAt(input, (i % size)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Both arrays must hold at least KEY_LEN bytes; the result is a new array and neither
        /// input is changed.
        /// </summary>
        public static byte[] combineKeys(byte[] k1, byte[] k2)
        {
            byte[] ret = new byte[KEY_LEN];
            for (int i = 0; i < KEY_LEN; i++)
            {
                ret[i] = (byte) (k1[i] ^ k2[i]);
            }
            return ret;
        }

        /// <summary>
        /// Only the first 20 characters of the padded id are used, and the byte cast cuts each one
        /// to its low 8 bits.
        /// </summary>
        public static byte[] userid2key(string user_id_str)
        {
            string user_id = padStringSpacy(user_id_str, KEY_LEN);
            byte[] key_user = new byte[KEY_LEN];
            for (int i = 0; i < KEY_LEN; i++)
            {
                key_user[i] = (byte) System.StringEx.charAt(user_id, i);
            }
            return key_user;
        }

        /// <summary>
        /// The content id hex must decode to at least KEY_LEN bytes, since combineKeys reads 20 of
        /// them. The signature is key2id of the user key XORed with those content bytes.
        /// </summary>
        public static int createContentSignature(string user_id_str, string content_id_str)
        {
            // compute user key
            byte[] key_user = userid2key(user_id_str);
            // convert content id str to bytes
            byte[] content_id = StringHelper.hex2bytes(content_id_str);
            // compute signature
            int signature = key2id(combineKeys(key_user, content_id));

            return signature;
        }

        /// <summary>
        /// Returns the stream itself when it already is a DataOutputStream, so no second wrapper is
        /// stacked on it.
        /// </summary>
        public static java.io.DataOutputStream convert2dataoutputstream(java.io.OutputStream os)
        {
            if (os is java.io.DataOutputStream)
            {
                return (java.io.DataOutputStream) os;
            }

            return new java.io.DataOutputStream(os);
        }

        public static java.io.DataInputStream convert2datainputstream(java.io.InputStream @is)
        {
            if (@is is java.io.DataInputStream)
            {
                return (java.io.DataInputStream) @is;
            }

            return new java.io.DataInputStream(@is);
        }

        /// <summary>
        /// A DeviceID application property takes precedence over the hardware Bluetooth address.
        /// </summary>
        public static string getBluetoothId()
        {
            string localDeviceId = Application.getInstance().getMidletProperty("DeviceID");
            if(localDeviceId == null)
            {
                localDeviceId = javax.bluetooth.LocalDevice.getLocalDevice().getBluetoothAddress();
            }
            return localDeviceId;
        }

        public static byte[] OverrideDeviceId = null;

        /// <summary>
        /// A hex id stored under PROPERTY_DEVICE_ID_BT wins. Otherwise the id is derived from
        /// getBluetoothId and stored, so later calls skip the lookup. Any exception, including one
        /// from the Bluetooth stack, is rethrown with the shared error text.
        /// </summary>
        public static byte[] getDeviceIdBluetooth()
        {
            byte[] key = null;
            try
            {
                string some_way_to_id = PropertyManagerMe.getInstance().getProperty(PROPERTY_DEVICE_ID_BT);
                if (some_way_to_id != null)
                {
                    return StringHelper.hex2bytes(some_way_to_id);
                }
                key = str2id(getBluetoothId());
                if (key != null)
                {
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_DEVICE_ID_BT, StringHelper.bytes2hex(key));
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception(StringTable.mError_0119 + e);
            }
            return key;
        }

        /// <summary>
        /// Doubles the string until it has at least KEY_LEN characters, then keeps the first 20 and
        /// takes the low byte of each. "ABCDEFGH" grows to 16, then 32 characters and yields the
        /// bytes of "ABCDEFGHABCDEFGHABCD". A null address gives null.
        /// </summary>
        public static byte[] str2id(string address)
        {
            byte[] key = null;
            if (address != null)
            {
                int iLen = System.StringEx.Length(address);

                while(iLen < KEY_LEN)
                {
                    address = address + address;
                    iLen = System.StringEx.Length(address);
                }

                if (iLen > KEY_LEN)
                {
                    iLen = KEY_LEN;
                }

                key = new byte[iLen];
                for (int i = 0; i < iLen; i++)
                {
                    key[i] = (byte) System.StringEx.charAt(address, i);
                }

                key = ensureKeyLength(key);
            }

            return key;
        }

        /// <summary>
        /// Returns the hex form of str2id applied to the Bluetooth id. Ids shorter than two
        /// characters count as missing and end in the exception.
        /// </summary>
        public static string createDeviceId()
        {
            string bluetooth_Id = getBluetoothId();
            if (bluetooth_Id != null)
            {
                if(System.StringEx.Length(bluetooth_Id) < 2)
                {
                    bluetooth_Id = null;
                }
            }
            if (bluetooth_Id != null)
            {
                byte[] key = str2id(bluetooth_Id);

                return StringHelper.bytes2hex(key);
            }

            throw new System.Exception("no device id found!");
        }

        /// <summary>
        /// Resolution order: OverrideDeviceId, then the platform's id (given the stored value as
        /// input), then the stored PROPERTY_DEVICE_ID hex, and only then a new id from
        /// createDeviceId, which is stored before returning. Every failure is rethrown with the
        /// shared error text plus a "*" marker.
        /// </summary>
        public static byte[] getDeviceId()
        {
            try
            {
                if (OverrideDeviceId != null)
                {
                    return OverrideDeviceId;
                }

                byte[] key = null;

                // try get id from settings
                string some_way_to_id;
                if (key == null)
                {
                    some_way_to_id = PropertyManagerMe.getInstance().getProperty(PROPERTY_DEVICE_ID);
                    string deviceId = Platform.Instance.getDeviceId(some_way_to_id);
                    if (deviceId != null)
                    {
                        return StringHelper.hex2bytes(deviceId);
                    }
                    if (some_way_to_id != null)
                    {
                        return StringHelper.hex2bytes(some_way_to_id);
                    }
                    string device_id_string_ = createDeviceId();
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_DEVICE_ID, device_id_string_);
                    return StringHelper.hex2bytes(device_id_string_);
                }
                return key;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(StringTable.mError_0119 + "*" + e);
            }
        }
    }
}
