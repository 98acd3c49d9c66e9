/*
 * Stores a named color packed into one int, with alpha in bits 24 to 31, red in bits 16 to 23,
 * green in bits 8 to 15 and blue in bits 0 to 7. The channel constants are the shift amounts that
 * every getter and static helper uses. Helpers pack, unpack and replace channels, convert to and
 * from "#" plus hex text, and append the entry to a ";"-separated buffer.
 */
namespace pelvabex.color
{
    public class ColorEntry : java.lang.ObjectJava
    {
        public const int ChannelAlpha = 24;
        public const int ChannelRed = 16;
        public const int ChannelGreen = 8;
        public const int ChannelBlue = 0;

        public int mColorValue;
        public string mColorName;
        public bool mUserDefined;

        public ColorEntry(int color, string name) : this(color, name, true)
        {
        }

        public ColorEntry(int color, string name, bool userDefined)
        {
            mColorValue = color;
            mColorName = name;
            mUserDefined = userDefined;
        }

        public virtual void serialize(java.lang.StringBuffer sb)
        {
            // Entries are separated by ";" and each is written as "value,name", so several entries
            // can share one buffer; a ";" in the name is written as a space (a "," is kept: the
            // reader splits at the first one only).
            if (sb.Length() > 0)
            {
                sb.append(";");
            }
            sb.append(java.lang.StringJava.valueOf(mColorValue));
            sb.append(",");
            sb.append(mColorName == null ? mColorName : mColorName.Replace(';', ' '));
        }

        public virtual string getColorHex()
        {
            return colorToHex(mColorValue);
        }

        /// <summary>
        /// Plain arithmetic packs the channels, with 256 being a one-byte shift, and the inputs are
        /// not masked, so each should be 0..255. For example, (255, 0, 0, 255) gives 0xFFFF0000.
        /// With alpha at 128 or above the sum wraps into a negative int, and getAlpha still reads
        /// it back correctly because it masks after shifting.
        /// </summary>
        public static int composeColor(int red, int green, int blue, int alpha)
        {
            return blue + green * 256 + red * 256 * 256 + alpha * 256 * 256 * 256;
        }

        /// <summary>
        /// The channel's byte is cleared and then the new byte is added, so the addition cannot
        /// carry into other channels. For example, 0x11223344 with channel 8 and value 0xAB gives
        /// 0x11220044 + 0xAB00 = 0x1122AB44.
        /// </summary>
        public static int setColorChannel(int origColor, int channel, int value)
        {
            int keepMask = ~(255 << channel);
            return (origColor & keepMask) + ((value & 255) << channel);
        }

        public virtual int getRed()
        {
            return (mColorValue >> ChannelRed) & 255;
        }

        public virtual int getGreen()
        {
            return (mColorValue >> ChannelGreen) & 255;
        }

        public virtual int getBlue()
        {
            return mColorValue & 255;
        }

        public virtual int getAlpha()
        {
            return (mColorValue >> ChannelAlpha) & 255;
        }

        public static int hexColorToInt(string hexColor)
        {
            // Drops the first character, which is expected to be the "#" that colorToHex writes,
            // and parses the rest as hex.
            return shared.valderen.util.StringHelper.hex2int(System.StringEx.substring(hexColor, 1));
        }

        public static string colorToHex(int color)
        {
            int alpha = (color >> ChannelAlpha) & 255;
            int red = (color >> ChannelRed) & 255;
            int green = (color >> ChannelGreen) & 255;
            int blue = color & 255;
            // The bytes are passed in alpha, red, green, blue order, matching the bit layout of
            // the int.
            return "#" + shared.valderen.util.StringHelper.bytes2hex(new byte[] { (byte)alpha, (byte)red, (byte)green, (byte)blue });
        }
    }
}
