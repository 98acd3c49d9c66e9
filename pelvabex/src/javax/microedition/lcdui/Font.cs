namespace javax.microedition.lcdui {
    using System.Drawing;
    using System.Drawing.Imaging;

	public class Font : java.lang.ObjectJava {

		/// <summary>
		/// One shared 16 by 16 bitmap backs every text measurement, so stringWidth needs no
		/// on-screen control.
		/// </summary>
		private static Bitmap mDummyBitmap = new Bitmap(16, 16, PixelFormat.Format24bppRgb);
		private static System.Drawing.Graphics mDummyGraphics = null;

        /// <summary>
        /// Every getFont overload returns this single 12-point Arial instance, so face, style and
        /// size requests never change the font.
        /// </summary>
        private static Font DefaultFont = new Font(12);

        internal System.Drawing.Font mNativeFont;

        /// <summary>
        /// Screen glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int FACE_SYSTEM = 1;       /* a standard platform supplied font */

        /// <summary>
        /// Plain glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int STYLE_PLAIN = 3;     /* plain glyphs */

        /// <summary>
        /// Bold glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int STYLE_BOLD = 4;      /* boldface glyphs */

        /// <summary>
        /// Small glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int SIZE_SMALL = 5;      /* point size &lt; 12 */

        /// <summary>
        /// Medium glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int SIZE_MEDIUM = 6;     /* medium glyphs */

        /// <summary>
        /// Large glyphs of the specified face, style, and size with the font
        /// </summary>
        public const int SIZE_LARGE = 7;     /* large glyphs */
        public const int STYLE_UNDERLINED = 8;

		public Font(int size) {
            mNativeFont = new System.Drawing.Font("Arial", size);

			// The measuring Graphics is created lazily by the first Font built, and DefaultFont's
			// initializer makes it exist before any static getter can return a font.
			if (mDummyGraphics == null) {
                mDummyGraphics = System.Drawing.Graphics.FromImage(mDummyBitmap);
			}
		}

        public virtual int getHeight()
        {
            // GetHeight gives the line spacing as a float, and the cast truncates it, so a 13.8
            // pixel line reports 13.
            return (int)mNativeFont.GetHeight();
        }

		/// <summary>
		/// Subclasses need to create the right Font
		/// </summary>
		public static Font getFont(int face, int style, int size) {
            return DefaultFont;
		}

        /// <summary>
        /// Subclasses need to create the right Font
        /// </summary>
        public static Font getFont(int fontSpecifier)
        {
            return DefaultFont;
        }

        /// <summary>
        /// Subclasses need to create the right Font
        /// </summary>
		public static Font getDefaultFont() {
            return DefaultFont;
		}

		/// <summary>
		/// Subclasses need to return these.
		/// </summary>
		public virtual int getStyle() {
			// Style and face are always reported as 0, which matches none of the FACE_ or STYLE_
			// constants above.
			return 0;
		}

		/// <summary>
		/// Subclasses need to return these.
		/// </summary>
		public virtual int getFace() {
			return 0;
		}

		/// <summary>
		/// Returns true if the font face, weight, posture, are all plain (the normal font).
		/// </summary>
		public virtual bool isPlain() {
			return true;
		}

		/// <summary>
		/// Returns true if the font weight is bold, and face and posture are plain.
		/// </summary>
		public virtual bool isBold() {
			return false;
		}

		/// <summary>
		/// Returns true if the font face is plain, weight is plain, but posture is italic.
		/// </summary>
		public virtual bool isItalic() {
			return false;
		}

		/// <summary>
		/// Returns the distance in pixels from the top of the text to the text"s baseline.
		/// </summary>
		public virtual int getBaselinePosition() {
			// The baseline is always reported at 0 pixels, so text positioned by baseline sits at
			// its top edge.
			return 0;	
		}

		public virtual int stringWidth(string text) {
            // MeasureString pads the measured width for overhang, and the cast truncates the
            // float, so 41.7 becomes 41.
            return (int) mDummyGraphics.MeasureString(text, mNativeFont).Width;
		}

        public virtual int charWidth(char ch) {
            return stringWidth(ch.ToString());
        }

        /// <summary>
        /// Size is the requested point size.
        /// </summary>
		public static Font getFontOfSize(int size) {
            return DefaultFont;
		}
	}
}
