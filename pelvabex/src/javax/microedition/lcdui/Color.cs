/*
 * Converts packed 32-bit ARGB integers into per-channel fractions from 0 to 1, and into
 * System.Drawing colors. fromInt rebuilds each channel by scaling its fraction back by 255, and
 * treats a zero alpha byte as fully opaque.
 */
using System;
using System.Drawing;

namespace javax.microedition.lcdui
{
    public class Color
    {
        public Color()
        {
        }

        public static Single getRed(int color)
        {
            // Shifts the red byte down and masks it. For example, 0x80FF4000 yields 0xFF, which
            // gives 1.0.
            color = ((color >> 16) & 0xFF);
            return ((Single)color / (Single)0xFF);
        }

        public static Single getBlue(int color)
        {
            color = color & 0xFF;
            return ((Single)color / (Single)0xFF);
        }

        public static Single getGreen(int color)
        {
            color = ((color >> 8) & 0xFF);
            return ((Single)color / (Single)0xFF);
        }

        public static Single getAlpha(int color)
        {
            // The mask removes sign bits that the shift copies in for negative ints, so alpha 0x80
            // gives 128/255, about 0.502.
            color = ((color >> 24) & 0xFF);
            return ((Single)color / (Single)0xFF);
        }

        public static Single getAlphaNot0(int color)
        {
            Single result = getAlpha(color);
            // A zero alpha byte, as in 0x00FF0000, is drawn opaque rather than invisible.
            if (result < 0.0001)
            {
                result = 1f;
            }
            return result;
        }

        public static System.Drawing.Color fromInt(int color)
        {
            // Each fraction times 255 is truncated to an int.
            return System.Drawing.Color.FromArgb(
                        (int)(getAlphaNot0(color) * 255f),
                        (int)(getRed(color) * 255f),
                        (int)(getGreen(color) * 255f),
                        (int)(getBlue(color) * 255f));
        }
    }
}
