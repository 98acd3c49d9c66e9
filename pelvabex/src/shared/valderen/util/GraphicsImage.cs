/*
 * Wraps an offscreen image and its Graphics so shapes can be drawn with an alpha value even when
 * the Graphics cannot blend alpha itself. If the Graphics implements IGraphicsEx with alpha
 * support, every call passes straight through and createImage returns the image as is. Otherwise
 * setAlphaColor records an alpha byte. Each shape drawn while that alpha is not opaque samples one
 * row before and after drawing to learn the RGB it produced, and that pair goes into a small
 * mapping table. createImage then rebuilds the pixels so each mapped RGB carries its alpha. Static
 * helpers draw images either plainly or converted to gray.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using java.lang;

namespace shared.valderen.util
{
    /// <summary>
    /// Offscreen image which provides a Graphics object,<br />
    /// independent from the optionally existing alpha channel of the displayed image.<br />
    /// Be aware to set the color which should have alpha support via setAlphaColor(int), otherwise it behaves 
    /// like a normal Graphics object which uses alpha = 0xff = solid for colors.
    /// </summary>
    public class GraphicsImage : ObjectJava
    {
        /// <summary>
        /// The drawing target; when alpha is not direct, createImage replaces it with the rebuilt
        /// RGB image.
        /// </summary>
        public Image mImage;
        // Graphics object used for drawing.
        public Graphics mGraphics;
        // IGraphicsEx object used for drawing.
        public IGraphicsEx mGraphicsEx;

        // Colors that get the stored alpha value when the image is created
        public int[] mAlphaMapping;
        // Number of alpha colors stored so far
        public int mAlphaCounter;
        // The alpha value
        public int mAlpha;

        // If Graphics object has alpha support.
        public bool mCanAlphaDirect;

        // Buffer for one scan line, reused to avoid repeated array creation for each image.
        public static int[] mGrayImageRgbDataOneScaneLine = null;

        void initMembers()
        {
            // Six slots; addAlphaMapping overwrites the oldest once all are used.
            this.mAlphaMapping = new int[6];

            // mAlpha is for graphics instances that don't provide Alpha support
            this.mAlpha = unchecked((int)0xFF000000);
            this.mCanAlphaDirect = false;
        }

        public GraphicsImage(int width, int height)
        {
            initMembers();
            // -build a canvas
            this.mImage = Image.createImage(width, height);

            // -build a Graphics object out of Canvas
            this.mGraphics = this.mImage.getGraphics();

            // mCanAlphaDirect stays false and mGraphicsEx stays null unless the Graphics
            // implements IGraphicsEx; even then, direct mode needs hasAlphaSupport to report true.
            object g = this.mGraphics;
            if (g is IGraphicsEx)
            {
                mGraphicsEx = (IGraphicsEx)g;                                
                mCanAlphaDirect = mGraphicsEx.hasAlphaSupport();
            }
        }

        /// <summary>
        /// Drawing through this Graphics directly skips the row sampling, so such shapes never get
        /// an alpha mapping.
        /// </summary>
        public virtual Graphics getGraphics()
        {
            return this.mGraphics;
        }

        /// <summary>
        /// Should be called immediately after creating this image.
        /// </summary>
        public virtual void initAlpha()
        {
            // Fills the whole image with RGB 0 at alpha 0x01. If that fill changes row 0, black is
            // recorded with alpha 0x01, and createImage later gives that alpha to every black
            // pixel. Off Android, mAlpha stays 0x01000000 afterwards, so later shapes keep being
            // sampled until setColor or another setAlphaColor.
            this.setAlphaColor(unchecked(0x01000000));
            this.fillRect(0, 0, mImage.getWidth(), mImage.getHeight());
        }

        // Overriden Graphics's functions

        public virtual void setColor(int rgb)
        {
            // Makes later draw calls take the direct path, since an opaque mAlpha skips sampling.
            this.mGraphics.setColor(rgb);

            // Force alpha to 255
            this.mAlpha = unchecked((int)0xFF000000);
        }

        public virtual void setAlphaColor(int argb)
        {
            if (!global::valderen.platform.Platform.Instance.isAndroid())
            {
                // Keeps only the alpha byte, e.g. 0x80FF0000 gives 0x80000000. On Android mAlpha
                // is left unchanged, so drawing stays on whichever path the previous alpha chose.
                this.mAlpha = (int)((uint)argb & unchecked((int)0xFF000000));
            }

            this.mGraphics.setColor(argb);
        }

        public virtual void drawLine(int x1, int y1, int x2, int y2)
        {
            // Direct path when the Graphics blends alpha itself or the alpha is opaque. Otherwise
            // row y1 is read before and after drawing, and the first changed pixel's RGB is taken
            // as the color just drawn. If the row did not change, e.g. the line repeats colors
            // already there, nothing is recorded.
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.drawLine(x1, y1, x2, y2);
            }
            else
            {
                int[] ps = getPixelScan(y1);
                this.mGraphics.drawLine(x1, y1, x2, y2);
                int[] ps2 = getPixelScan(y1);
                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void drawRect(int x, int y, int width, int height)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.drawRect(x, y, width, height);
            }
            else
            {
                int[] ps = getPixelScan(y);
                this.mGraphics.drawRect(x, y, width, height);
                int[] ps2 = getPixelScan(y);
                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void drawRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.drawRoundRect(x, y, width, height, arcWidth, arcHeight);
            }
            else
            {
                int[] ps = getPixelScan(y);
                this.mGraphics.drawRoundRect(x, y, width, height, arcWidth, arcHeight);
                int[] ps2 = getPixelScan(y);

                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void fillRect(int x, int y, int width, int height)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.fillRect(x, y, width, height);
            }
            else
            {
                int[] ps = getPixelScan(y);
                this.mGraphics.fillRect(x, y, width, height);
                int[] ps2 = getPixelScan(y);
                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void fillRoundRect(int x, int y, int width, int height, int arcWidth, int arcHeight)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.fillRoundRect(x, y, width, height, arcWidth, arcHeight);
            }
            else
            {
                int[] ps = getPixelScan(y);
                this.mGraphics.fillRoundRect(x, y, width, height, arcWidth, arcHeight);
                int[] ps2 = getPixelScan(y);
                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void drawArc(int x, int y, int width, int height, int startAngle, int arcAngle)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.drawArc(x, y, width, height, startAngle, arcAngle);
            }
            else
            {
                // Arcs are sampled at row y + 2 instead of the bounding box's top row y; an
                // unchanged row again records nothing.
                int[] ps = getPixelScan(y + 2);
                this.mGraphics.drawArc(x, y, width, height, startAngle, arcAngle);
                int[] ps2 = getPixelScan(y + 2);
                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }

        public virtual void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle)
        {
            if (this.mCanAlphaDirect || this.mAlpha == unchecked((int)0xFF000000))
            {
                this.mGraphics.fillArc(x, y, width, height, startAngle, arcAngle);
            }
            else
            {
                int[] ps = getPixelScan(y + 2);
                this.mGraphics.fillArc(x, y, width, height, startAngle, arcAngle);
                int[] ps2 = getPixelScan(y + 2);

                int c = getPixel(ps, ps2);
                if (c != -1)
                {
                    addAlphaMapping(c);
                }
            }
        }
        /// <summary>
        /// With direct alpha the image already carries alpha, so it is returned as is. Otherwise
        /// every pixel whose RGB equals a mapped color gets that mapping's full ARGB, whichever
        /// call drew it; pixels matching no mapping keep the value getRGB reported. For example, a
        /// mapping of 0x80FF0000 turns every pure red pixel into half-transparent red.
        /// </summary>
        public virtual Image createImage()
        {
            if (this.mCanAlphaDirect)
            {
                return this.mImage;
            }

            //PNG file width
            int w = this.mImage.getWidth();


            //PNG file height
            int h = this.mImage.getHeight();


            // A temporary buffer: read the image data, apply the mapping and build a new image from it.
            int[] pngData = new int[w * h];
            this.mImage.getRGB(pngData, 0, w, 0, 0, w, h);

            // Apply the mapping
            for (int i = 0; i < pngData.Length; i++)
            {
                // Limits the scan to filled slots: the mapping count before wrap-around, all six
                // after it.
                for (int j = 0; j < System.Math.Min(this.mAlphaCounter, this.mAlphaMapping.Length); j++)
                {
                    if ((pngData[i] & unchecked(0x00FFFFFF)) == (this.mAlphaMapping[j] & ~unchecked((int)0xFF000000)))
                    {
                        pngData[i] = this.mAlphaMapping[j];
                    }
                }
            }

            // Builds a new image from the rewritten pixels with alpha processing on, and keeps it
            // as mImage.
            this.mImage = Image.createRGBImage(pngData, w, h, true);

            return this.mImage;
        }

        /// <summary>
        /// An RGB already present keeps its first alpha, so a later draw of that color at a
        /// different alpha adds nothing. A new color goes to slot counter % 6, so the seventh
        /// distinct color overwrites the first.
        /// </summary>
        public virtual void addAlphaMapping(int rgb)
        {
            // avoid duplications
            for (int i = 0; i < System.Math.Min(this.mAlphaCounter, this.mAlphaMapping.Length); i++)
            {
                if ((rgb & unchecked(0x00FFFFFF)) == (this.mAlphaMapping[i] & unchecked(0x00FFFFFF)))
                {
                    return;
                }
            }
            // wrap around when the mapping is full
            this.mAlphaMapping[this.mAlphaCounter % mAlphaMapping.Length] = this.mAlpha | rgb;
            this.mAlphaCounter++;
        }

        /// <summary>
        /// Returns one full-width row as a new array, so each sampled draw call allocates two of
        /// them.
        /// </summary>
        public virtual int[] getPixelScan(int y)
        {
            int w = this.mImage.getWidth();
            int[] result = new int[w];
            this.mImage.getRGB(result, 0, w, 0, y, w, 1);
            return result;
        }

        /// <summary>
        /// Returns the alpha-stripped RGB at the first position where the rows differ. Such a value
        /// is never negative, so -1 unambiguously means the row did not change.
        /// </summary>
        public virtual int getPixel(int[] ps1, int[] ps2)
        {
            for (int i = 0; i < ps1.Length; i++)
            {
                if (ps1[i] != ps2[i])
                {
                    return ps2[i] & unchecked(0x00FFFFFF);
                }
            }
            return -1;
        }
        #region static methods

        public static Image createImage(int width, int height, bool alpha)
        {
            return Image.createImage(width, height, alpha);
        }

        /// <summary>
        /// Uses the gray image supplied through IImageEx when it returns one. Otherwise it draws a
        /// green-channel conversion with g's alpha at 170, then sets alpha to 255 regardless of its
        /// value before the call.
        /// </summary>
        public static void drawImageGray(Graphics g, Image src_img, int x, int y, int anchor)
        {
            Image gray = null;
            if (src_img != null)
            {
                gray = ((IImageEx)src_img).getGrayImage();
                if (gray != null)
                {
                    g.drawImage(gray, x, y, anchor);
                }
            }
            if (gray == null)
            {
                // Fallback:
                //   1.set Graphics.alpha before draw and then
                //   2.manually scan the pixel (RGB) of image data and do the conversion
                g.setAlpha(170);	// the alpha value also affects the BGImage
                drawImageGrayManuallyConverted(g, src_img, x, y, anchor);
                g.setAlpha(255);
            }
        }

        /// <summary>
        /// Shifts x and y to the top-left corner: anchor bit 32 moves y up by half the height, else
        /// bit 8 by the full height; bit 16 moves x left by half the width, else bit 2 by the full
        /// width. Each row is then converted in the shared static buffer, which only grows when a
        /// wider image comes along, and drawn with drawRGB so per-pixel alpha is kept.
        /// </summary>
        public static void drawImageGrayManuallyConverted(Graphics g, Image src_img, int x, int y, int anchor)
        {
            int w = src_img.getWidth();
            int h = src_img.getHeight();

            //translate the anchor
            if ((anchor & 32) > 0) y -= h / 2;
            else if ((anchor & 8) > 0) y -= h;

            if ((anchor & 16) > 0) x -= w / 2;
            else if ((anchor & 2) > 0) x -= w;

            //Build the gray size		
            if (mGrayImageRgbDataOneScaneLine == null ||
                mGrayImageRgbDataOneScaneLine.Length < w) mGrayImageRgbDataOneScaneLine = new int[w];

            //draw the gray pic to its parent graph
            for (int i = 0; i < h; i++)
            {
                src_img.getRGB(mGrayImageRgbDataOneScaneLine, 0, src_img.getWidth(), 0, i, src_img.getWidth(), 1);
                for (int j = 0; j < w; j++)
                {
                    // Keeps the alpha byte and copies green into all three channels, so 0x80336699
                    // becomes 0x80666666.
                    int rgb = mGrayImageRgbDataOneScaneLine[j];

                    //extract the alpha
                    int alpha = (rgb) & unchecked((int)0xFF000000);

                    //extract the G, used as gray value
                    int G = SystemJava.BitShiftRight(rgb & 0x0000FF00, 8);

                    //put the grayColor back
                    mGrayImageRgbDataOneScaneLine[j] = (alpha) | G << 16 | G << 8 | G;
                }
                g.drawRGB(mGrayImageRgbDataOneScaneLine, 0, w, x, y + i, w, 1, true);

            }
        }

        /// <summary>
        /// With plain_scale true the image is drawn unchanged; with false it goes through the gray
        /// path of drawImageGray.
        /// </summary>
        public static void drawImageEx(Graphics g, Image src_img, int x, int y, int anchor, bool plain_scale)
        {
            if (plain_scale)
                g.drawImage(src_img, x, y, anchor);
            else
                drawImageGray(g, src_img, x, y, anchor);
        }
        #endregion

    }
}
