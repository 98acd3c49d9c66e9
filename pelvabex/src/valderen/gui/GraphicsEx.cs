/*
 * Static drawing helpers that pass each call on to the given lcdui Graphics and keep one shared
 * pen size for lines drawn without an explicit size. setPenSize updates both that shared size and
 * the Graphics. The six-argument drawLine sets the Graphics pen only for its own line and leaves
 * the shared size unchanged. setAlphaColor reaches the Graphics only through GuiMaster's backlight
 * object.
 */
namespace valderen.gui {
	using java.lang;
	using javax.microedition.lcdui;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using pelvabex.gui;

	public class GraphicsEx : ObjectJava {
			/// <summary>
			/// Starts at 1 and changes only in setPenSize, so the five-argument drawLine uses
			/// whatever size was set last by any caller.
			/// </summary>
			public static int mPenSize = 1;

			public static void setAlphaColor(javax.microedition.lcdui.Graphics g, int c) {
				// With no backlight set, the call does nothing and the alpha color never reaches
				// g.
				if (GuiMaster.This.mBackLight != null)
					GuiMaster.This.mBackLight.setAlphaColor(g, c);
			}

			public static bool hasPathMode() {
				return true;
			}

			public static void click() {
			}

			public static void drawString(javax.microedition.lcdui.Graphics g, string str, int size, int x, int y, int angle, int mode) {
				g.drawStringMode(str, size, x, y, angle, mode);
			}

			public static void drawString(javax.microedition.lcdui.Graphics g, string str, int size, int x, int y, int angle) {
				g.drawString(str, size, x, y, angle);
			}
			
			public static void startPathMode(javax.microedition.lcdui.Graphics g, int x, int y) {
				g.startPathMode(x, y);
			}

			public static void endPathMode(javax.microedition.lcdui.Graphics g) {
				g.endPathMode();
			}

			public static void drawPath(javax.microedition.lcdui.Graphics g, Path p) {
			}

			public static void movePath(javax.microedition.lcdui.Graphics g, int x, int y) {
				g.movePath(x, y);
			}

			public static void setShadowLayer(javax.microedition.lcdui.Graphics g, bool on) {
			}

			public static void setAntiAlias(javax.microedition.lcdui.Graphics g, bool f) {
			}

			public static int setPenSize(javax.microedition.lcdui.Graphics g, int penSize) {
				mPenSize = penSize;
				// mPenSize is stored before g is asked, and the value returned is g's own
				// setPenSize result cast to int.
				return (int)g.setPenSize(penSize);
			}

			public static void drawLine(javax.microedition.lcdui.Graphics g, int x1, int y1, int x2, int y2) {
				drawLine(g, x1, y1, x2, y2, mPenSize);
			}

			public static void drawLine(javax.microedition.lcdui.Graphics g, int x1, int y1, int x2, int y2, int penSize) {
				// g keeps this pen size after the line, so later drawing on g uses it even though
				// mPenSize still holds the earlier value.
				g.setPenSize(penSize);
				g.drawLine(x1, y1, x2, y2);
			}

			public static void disposeImage(javax.microedition.lcdui.Image img) {
				// The image must not be drawn or read after this call.
				img.Dispose();
			}
			
			public static void drawPerspectiveOn(javax.microedition.lcdui.Graphics g) {
			}

			public static void drawPerspectiveOff(javax.microedition.lcdui.Graphics g) {
			}

			public static void initPerspective(int width, int height, int offset) {
			}

			public static void setScalingCenter(javax.microedition.lcdui.Graphics g, int x, int y) {
				g.setScalingCenter(x, y);
			}

			public static void clearScalingCenter(javax.microedition.lcdui.Graphics g) {
				g.clearScalingCenter();
			}

			public static void disableScalingOnce(javax.microedition.lcdui.Graphics g) {
				g.disableScalingOnce();
			}
	}
}
