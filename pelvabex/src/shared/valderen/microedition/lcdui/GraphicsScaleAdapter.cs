/*
 * Implements the drawing interface by forwarding every call to a target Graphics set through
 * setTargetGraphics, after applying ScaleFactor. Most shape and image calls zoom about a centre
 * point: calcCoordinatesOffset works out how far that point moves under scaling and stores it in
 * mShiftDeltaX and mShiftDeltaY, and the shape is then drawn shifted by that amount. The centre is
 * the one given to setScalingCenter if set, or else a point taken from the shape itself. Calls
 * that need the extended interface run only when the target also implements IGraphicsEx; otherwise
 * they do nothing, fall back to a plain call, or return 1.0. The shift fields are shared between
 * calls, so each drawing method computes them just before use.
 */
using System;
using valderen.microedition.lcdui;
using java.lang;
using valderen.gui;

namespace shared.valderen.microedition.lcdui
{
    public class GraphicsScaleAdapter : GraphicsInterface, IGraphicsEx
    {
        public javax.microedition.lcdui.Graphics mGraphics;
        /// <summary>
        /// Stays null unless the target passed to setTargetGraphics implements IGraphicsEx, and
        /// every extended call checks it first.
        /// </summary>
        public IGraphicsEx mGraphicsEx = null;
        
        public int mScalingCenterX;
        public int mScalingCenterY;
        public bool mScalingCenterSet;
        /// <summary>
        /// Set by disableScalingOnce and cleared by the next calcCoordinatesOffset, which then
        /// gives a zero shift for that one shape.
        /// </summary>
        public bool mDisableScalingOnce;
        
        /// <summary>
        /// Output of calcCoordinatesOffset, read by the drawing call that computed it right away.
        /// </summary>
        public int mShiftDeltaX;
        public int mShiftDeltaY;
        
        public float ScaleFactor = 1;
        
        void initMembers()
        {
            mScalingCenterSet = false;
            mDisableScalingOnce = false;
            
            mShiftDeltaX = 0;
            mShiftDeltaY = 0;
            
            ScaleFactor = 1;
        }

        public GraphicsScaleAdapter()
        {
            initMembers();
        }

        public override void drawArc(int x, int y, int w, int h, int startAngle, int arcAngle)
        {
            // Arcs zoom around the set scaling centre, or their box centre if none is set, and keep
            // their size, and only the position moves.
            int arcCenterX = x + w / 2;
            int arcCenterY = y + h / 2;
            calcCoordinatesOffsetChecked(arcCenterX, arcCenterY);
            // Width and height are passed unscaled; only the box moves by the shift computed about
            // its centre.
            mGraphics.drawArc((x + mShiftDeltaX), (y + mShiftDeltaY), w, h, startAngle, arcAngle);
        }
        
        public virtual void setTargetGraphics(javax.microedition.lcdui.Graphics target)
        {
            mGraphics = target;
            object a = target;
            if (a is IGraphicsEx)
            {
                mGraphicsEx = (IGraphicsEx)a;
            }
        }
        
        public virtual javax.microedition.lcdui.Graphics asGraphics()
        {
            // Returns the adapter itself when a subclass is also a Graphics, and otherwise the
            // wrapped target.
            object a = this;
            if (a is javax.microedition.lcdui.Graphics)
            {
                return (javax.microedition.lcdui.Graphics)a;
            }
            return mGraphics;
        }

        public override void setScalingCenter(int x, int y)
        {
            mScalingCenterX = x;
            mScalingCenterY = y;
            mScalingCenterSet = true;
        }

        public override void clearScalingCenter()
        {
            mScalingCenterSet = false;
        }
        
        public override float getDrawingScale()
        {
            return ScaleFactor;
        }

        public override void drawPath(Path p, int x, int y)
        {
            if (mGraphicsEx != null)
            {
                // Positions are scaled about the origin, not about a centre: at factor 2, (5, 7)
                // becomes (10, 14); the path itself is scaled by getScaledPath.
                x = (int)((x) * ScaleFactor);
                y = (int)((y) * ScaleFactor);

                mGraphicsEx.drawPath(p.getScaledPath(ScaleFactor), x, y);
            }
        }

        public override void drawPath(Path p)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.drawPath(p.getScaledPath(ScaleFactor));
            }
        }

        public override void drawString(System.String data, int x, int y, int anchor)
        {
            // Scales the anchor point about the origin and keeps the font size, so text moves but
            // doesn't grow; at factor 1.5, x 15 becomes 22.
            x = (int)((x) * ScaleFactor);
            y = (int)((y) * ScaleFactor);
            mGraphics.drawString(data, x, y, anchor);
        }

        public override void drawString(System.String str, int size, int x, int y, int angle)
        {
            if (mGraphicsEx != null)
            {
                x = (int)((x) * ScaleFactor);
                y = (int)((y) * ScaleFactor);
                mGraphicsEx.drawString(str, size, x, y, angle);
            }
            else
            {
                // Without the extended target the size and angle are dropped and the plain
                // overload is used with a fixed anchor; that call scales x and y itself.
                drawString(str, x, y, 5);
            }
        }

        public override void drawString(System.String str, int size, int x, int y, int angle, int anchor)
        {
            if (mGraphicsEx != null)
            {
                x = (int)((x) * ScaleFactor);
                y = (int)((y) * ScaleFactor);
                mGraphicsEx.drawString(str, size, x, y, angle, anchor);
            }
            else
            {
                drawString(str, x, y, anchor);
            }
        }

        public override void drawCircle(int x, int y, int radius)
        {
            int scaleCenterX;
            int scaleCenterY;
            if (mScalingCenterSet)
            {
                scaleCenterX = mScalingCenterX;
                scaleCenterY = mScalingCenterY;
            }
            else
            {
                scaleCenterX = x;
                scaleCenterY = y;
            }
            // With no set centre, the circle's own centre is used, so at factor 2 a circle at (10,
            // 10) with radius 5 shifts by 10 and is drawn at (20, 20) with radius 10.
            calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            mGraphics.drawCircle(x + dx, y + dy, (int)((radius) * ScaleFactor));
        }

        public override void fillCircle(int x, int y, int radius)
        {
            int scaleCenterX;
            int scaleCenterY;
            if (mScalingCenterSet)
            {
                scaleCenterX = mScalingCenterX;
                scaleCenterY = mScalingCenterY;
            }
            else
            {
                scaleCenterX = x;
                scaleCenterY = y;
            }
            calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            mGraphics.fillCircle(x + dx, y + dy, (int)((radius) * ScaleFactor));
        }

        public override void drawImage(javax.microedition.lcdui.Image img, int x, int y, int anchor)
        {
            int scaleCenterX;
            int scaleCenterY;
            if (mScalingCenterSet)
            {
                scaleCenterX = mScalingCenterX;
                scaleCenterY = mScalingCenterY;
            }
            else
            {
                // The fallback centre is the image middle measured from x, y, which puts it at the
                // image middle only for a top-left anchor; the image is moved but not resized.
                scaleCenterX = x + img.getWidth() / 2;
                scaleCenterY = y + img.getHeight() / 2;
            }
            calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            mGraphics.drawImage(img, (x + mShiftDeltaX), (y + mShiftDeltaY), anchor);
        }

        public override void drawImageScaled(javax.microedition.lcdui.Image img, int x, int y, int w, int h, bool filter)
        {
            if (mGraphicsEx != null)
            {
                int scaleCenterX;
                int scaleCenterY;
                if (mScalingCenterSet)
                {
                    scaleCenterX = mScalingCenterX;
                    scaleCenterY = mScalingCenterY;
                }
                else
                {
                    scaleCenterX = x + img.getWidth() / 2;
                    scaleCenterY = y + img.getHeight() / 2;
                }
                calcCoordinatesOffset(scaleCenterX, scaleCenterY);
                mGraphicsEx.drawImageScaled(img, (x + mShiftDeltaX), (y + mShiftDeltaY), w, h, filter);
            }
        }

        public override void drawImageRotated(javax.microedition.lcdui.Image img, int x, int y, int rx, int ry, int angle)
        {
            if (mGraphicsEx != null)
            {
                int scaleCenterX;
                int scaleCenterY;
                if (mScalingCenterSet)
                {
                    scaleCenterX = mScalingCenterX;
                    scaleCenterY = mScalingCenterY;
                }
                else
                {
                    scaleCenterX = x + img.getWidth() / 2;
                    scaleCenterY = y + img.getHeight() / 2;
                }
                // A pending disableScalingOnce is used up by this first offset, so only the image
                // position loses the shift while the rotation point below still moves.
                calcCoordinatesOffset(scaleCenterX, scaleCenterY);
                x += mShiftDeltaX;
                y += mShiftDeltaY;
                // The rotation point is shifted about itself and never about a set scaling centre.
                calcCoordinatesOffset(rx, ry);
                rx += mShiftDeltaX;
                ry += mShiftDeltaY;
                mGraphics.drawImageRotated(img, x, y, rx, ry, angle);
            }
        }

        public override float setPenSize(float penSize)
        {
            if (mGraphicsEx != null)
            {
                return mGraphicsEx.setPenSize(penSize);
            }
            else
            {
                // Without the extended target the pen width can't be changed, so 1.0 is reported
                // as the width in use.
                return 1.0f;
            }
        }
        
        public override float getPenSize()
        {
	        if (mGraphicsEx != null)
            {
		        return mGraphicsEx.getPenSize();
            }
	        else
            {
		        return 1.0f;
            }
        }
        
        public override void setColor(int r, int g, int b, int a)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setColor(r, g, b, a);
            }
        }

        public override void setColor(int color)
        {
            mGraphics.setColor(color);
        }

        public override void setFont(javax.microedition.lcdui.Font font)
        {
            mGraphics.setFont(font);
        }

        public override javax.microedition.lcdui.Font getFont()
        {
            return mGraphics.getFont();
        }

        public override void fillRoundRect(int x, int y, int w, int h, int arcWidth, int arcHeight)
        {
            calcCoordinatesOffsetChecked(x, y);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            // With a set centre, the rectangle is drawn plain at its original size and the arc
            // radii are dropped; without one, it zooms about its top-left corner, so only the size
            // grows.
            if (mScalingCenterSet)
            {
                mGraphics.fillRect(x + dx, y + dy, w, h);
            }
            else
            {
                mGraphics.fillRoundRect(x + dx, y + dy, (int)((w) * ScaleFactor),
                                        (int)((h) * ScaleFactor), arcWidth, arcHeight);
            }
        }

        public override void fillRect(float x, float y, float w, float h)
        {
            calcCoordinatesOffsetChecked(x, y);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            if (mScalingCenterSet)
            {
                // With a set centre, the size stays at 1.0 times the given width and height;
                // without one, it scales about the top-left corner.
                mGraphics.fillRect(x + dx, y + dy, (int)((w) * 1.0f), (int)((h) * 1.0f));
            }
            else
            {
                mGraphics.fillRect(x + dx, y + dy, (int)((w) * ScaleFactor), (int)((h) * ScaleFactor));
            }
        }
        
        public override void drawLine(int x0, int y0, int x1, int y1)
        {
            // One shift, from the first endpoint or the set centre, is added to both ends, so the
            // line moves but keeps its length.
            calcCoordinatesOffsetChecked(x0, y0);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            mGraphics.drawLine(x0 + dx, y0 + dy, x1 + dx, y1 + dy);
        }

        public override void fillArc(int x, int y, int width, int height, int startAngle, int arcAngle)
        {
            int scaleCenterX;
            int scaleCenterY;
            if (mScalingCenterSet)
            {
                scaleCenterX = mScalingCenterX;
                scaleCenterY = mScalingCenterY;
            }
            else
            {
                scaleCenterX = x + width / 2;
                scaleCenterY = y + height / 2;
            }
            calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            mGraphics.fillArc(x + dx, y + dy, width, height, startAngle, arcAngle);
        }

        public override void fillTriangle(int x0, int y0, int x1, int y1, int x2, int y2)
        {
            int scaleCenterX;
            int scaleCenterY;
            if (mScalingCenterSet)
            {
                scaleCenterX = mScalingCenterX;
                scaleCenterY = mScalingCenterY;
            }
            else
            {
                // The fallback centre is the centroid, truncated toward zero; the corners all move
                // by the same shift, so the triangle keeps its size.
                scaleCenterX = (int)((x0 + x1 + x2) / (3.0f));
                scaleCenterY = (int)((y0 + y1 + y2) / (3.0f));
            }
            calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            int dx = mShiftDeltaX;
            int dy = mShiftDeltaY;
            mGraphics.fillTriangle(x0 + dx, y0 + dy, x1 + dx, y1 + dy, x2 + dx, y2 + dy);
        }
        public override void setFilterBitmap(bool f)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setFilterBitmap(f);
            }
        }
        public override void saveState()
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.saveState();
            }
        }
        public override void restoreState()
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.restoreState();
            }
        }

        public override bool hasAlphaSupport()
        {
            return (mGraphicsEx != null) && (mGraphicsEx.hasAlphaSupport());
        }

        public override void setAlpha(int alpha)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setAlpha(alpha);
            }
        }

        public override void setScaleCentered(float scale)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setScaleCentered(scale);
            }
        }

        public override void setScaleNormal(float scaleX, float scaleY)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setScaleNormal(scaleX, scaleY);
            }
        }

        public override void setRotationCentered(float rotationDegrees)
        {
            if (mGraphicsEx != null)
            {
                mGraphicsEx.setRotationCentered(rotationDegrees);
            }
        }
        
        public virtual void calcCoordinatesOffsetChecked(float scaleCenterX, float scaleCenterY)
        {
            // A set scaling centre always wins over the shape's own point.
            if (mScalingCenterSet)
            {
                calcCoordinatesOffset(mScalingCenterX, mScalingCenterY);
            }
            else
            {
                calcCoordinatesOffset(scaleCenterX, scaleCenterY);
            }
        }
        
        /// <summary>
        /// The shift is centre times (ScaleFactor minus 1), truncated toward zero: at factor 1.5
        /// and centre (7, 3), 10.5 − 7 = 3.5 gives 3, and 4.5 − 3 = 1.5 gives 1; factors below 1
        /// give negative shifts, so 0.5 with centre 9 gives −4.
        /// </summary>
        public virtual void calcCoordinatesOffset(float scaleCenterX, float scaleCenterY)
        {
            if (mDisableScalingOnce)
            {
                mShiftDeltaX = 0;
                mShiftDeltaY = 0;
                mDisableScalingOnce = false;
            }
            else
            {
                float cx = scaleCenterX;
                float cy = scaleCenterY;
                float scaledX = cx * ScaleFactor;
                float scaledY = cy * ScaleFactor;
                mShiftDeltaX = (int)(scaledX - cx);
                mShiftDeltaY = (int)(scaledY - cy);
            }
        }
        
        public override void disableScalingOnce()
        {
            // Only calls that compute an offset use up this flag; drawString, drawPath and the
            // state setters leave it pending.
            mDisableScalingOnce = true;
        }
    }
}
