/*
 * Static drawing helpers that forward to the Graphics object. The shadow, anti-alias,
 * path-drawing, click and perspective helpers have empty bodies, and hasPathMode always reports
 * true. The only shared state is the static default pen size: setPenSize sets it, and any drawLine
 * call that passes no width uses it.
 */
using pelvabex.gui;
using javax.microedition.lcdui;
using java.lang;

namespace pelvabex.gui
{
    public class GraphicsEx : ObjectJava
    {

        public static int mPenSize = 1;
        /// <summary>
        /// Does nothing when GuiMaster has no mBackLight.
        /// </summary>
        public static void setAlphaColor(Graphics g, int c)
        {
            if (GuiMaster.This.mBackLight != null)
            {
                GuiMaster.This.mBackLight.setAlphaColor(g, c);
            }
        }

        public static bool hasPathMode()
        {
            return true;
        }

        public static void click()
        {
        }

        public static void drawString(Graphics g, string str, int size, int x, int y, int angle, int mode)
        {
            g.drawStringMode(str, size, x, y, angle, mode);
        }

        public static void drawString(Graphics g, string str, int size, int x, int y, int angle)
        {
            g.drawString(str, size, x, y, angle);
        }

        public static void startPathMode(Graphics g, int x, int y)
        {
            g.startPathMode(x, y);
        }

        public static void endPathMode(Graphics g)
        {
             g.endPathMode();
        }

        /// <summary>
        /// Has no body, so the Path is not drawn; path output on g goes through startPathMode,
        /// movePath and endPathMode.
        /// </summary>
        public static void drawPath(Graphics g, Path p)
        {
        }

        public static void movePath(Graphics g, int x, int y)
        {
            g.movePath(x, y);
        }

        public static void setShadowLayer(Graphics g, bool on)
        {
        }

        public static void setAntiAlias(Graphics g, bool f)
        {
        }

        /// <summary>
        /// Also kept as the default width for the four-coordinate drawLine; the return value is
        /// whatever g.setPenSize gives, cast to int.
        /// </summary>
        public static int setPenSize(Graphics g, int penSize)
        {
            mPenSize = penSize;
            return (int)g.setPenSize(penSize);
        }

        public static void drawLine(Graphics g, int x1, int y1, int x2, int y2)
        {
            drawLine(g, x1, y1, x2, y2, mPenSize);
        }

        /// <summary>
        /// Sets the width on g and leaves it there without touching mPenSize, so a later default
        /// drawLine sets the stored width again.
        /// </summary>
        public static void drawLine(Graphics g, int x1, int y1, int x2, int y2, int penSize)
        {
            g.setPenSize(penSize);
            g.drawLine(x1, y1, x2, y2);
        }

        public static void disposeImage(Image img) {
			img.Dispose();
		}

        // Perspective correction
        public static void drawPerspectiveOn(Graphics g) {
			// not required in .NET
		}

        public static void drawPerspectiveOff(Graphics g) {
			// not required in .NET
		}

        // Perspective correction
        public static void initPerspective(int width, int height, int offset)
        {
		}

        // Ability to zoom image, any part of image relative to scale center
        public static void setScalingCenter(Graphics g, int x, int y) {
			g.setScalingCenter(x, y);
        }

        public static void clearScalingCenter(Graphics g) {
			g.clearScalingCenter();
		}

		// requires setScalingCenter
        public static void disableScalingOnce(Graphics g) {
			g.disableScalingOnce();
		}
    }
}
