/*
 * Graphics extension beyond the base Graphics: alpha and RGBA color, scaled and rotated images and
 * text, centered scale and rotation, a scaling center, bitmap filtering, pen size, paths, saved
 * state and the current transformation matrix.
 */
using valderen.gui;
using javax.microedition.lcdui;
using Matrix = pelvabex.gui.Matrix;
    using shared.valderen.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface IGraphicsEx
  {
      bool hasAlphaSupport();

      void drawImageScaled(Image i, int x, int y, int w, int h, bool filter);

      void drawImageRotated(Image img, int x, int y, int angle);

      void setScaleCentered(float scale);

      void setScaleNormal(float scaleX, float scaleY);

      void setAlpha(int alpha);

      void setRotationCentered(float rotationDegrees);

      void saveState();

      void restoreState();

      void setFilterBitmap(bool f);

      void drawString(string str, int size, int x, int y, int angle);

      void drawString(string str, int size, int x, int y, int angle, int anchor);

      void setScalingCenter(int x, int y);

      void clearScalingCenter();

      /// <summary>
      /// The only setter here that returns a value: it returns a float, while every other setter
      /// returns void.
      /// </summary>
      float setPenSize(float penSize);

      float getPenSize();

      void setColor(int r, int g, int b, int a);

      void drawPath(Path p, int x, int y);

      void drawPath(Path p);

      Matrix getCurrentTransformation();

      void setCurrentTransformation(Matrix m);
  }
}
