/*
 * Extends Graphics with an alpha check, scaled and rotated image drawing, scale and rotation
 * transforms, saving and restoring state, bitmap filtering, rotated text, a pen size, an RGBA
 * color, path drawing and access to the current transformation matrix.
 */
using pelvabex.util;
using javax.microedition.lcdui;
using pelvabex.gui;

namespace valderen.microedition.lcdui {

	public interface IGraphicsEx {
		bool hasAlphaSupport();

		void drawImageScaled(Image i, int x, int y, int w, int h, bool filter);
		void drawImageRotated(Image img, int x, int y, int angle);
		/// <summary>
		/// setScaleCentered takes one scale factor, while setScaleNormal takes separate x and y
		/// factors.
		/// </summary>
		void setScaleCentered(float scale);
		void setScaleNormal(float scaleX, float scaleY);
		void setAlpha(int alpha);
		void setRotationCentered(float rotationDegrees);

		void saveState();
		void restoreState();

		void setFilterBitmap(bool f);

		void drawString(string str, int size, int x, int y, int angle);

		void drawString(string str, int size, int x, int y, int angle, int anchor);

		/// <summary>
		/// setScalingCenter sets a center point, and clearScalingCenter removes it.
		/// </summary>
		void setScalingCenter(int x, int y);
		void clearScalingCenter();
		float setPenSize(float penSize);
		float getPenSize();
		void setColor(int r, int g, int b, int a);
		void drawPath(Path p, int x, int y);
		void drawPath(Path p);
		Matrix getCurrentTransformation();
		void setCurrentTransformation(Matrix m);
	}

}
