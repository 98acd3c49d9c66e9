/*
 * Tracks a two-finger gesture on a map: how far the line between the fingers turns, and whether
 * the gesture counts as a pinch-scale or a rotation. The two-point press stores the starting angle
 * and finger distance, and each two-point drag measures against them, so a press must come first.
 * The mode is chosen once, and either press overload clears it.
 */
using javax.microedition.midlet;
using System;
using pelvabex.apps.common;

namespace pelvabex.map
{
    public class GestureDetector : java.lang.ObjectJava
    {
        /// <summary>
        /// Angle change in degrees of the latest drag step only; zero when the step turned 0.0001
        /// radians or less.
        /// </summary>
        public float mRotation;
        public Boolean mDoRotation;
        public Boolean mDoScale;
        public IMap mMap;
        public float mAngle;
        public float mWidth;
        public float mHeight;
        public float mPressedPinch;
        public float mPressedAngle;
        public GestureDetector(IMap map)
        {
            this.mMap = map;
        }

        public virtual void pointerPressed(int x, int y)
        {
            this.mDoRotation = false;
            this.mDoScale = false;

        }

        /** @see Canvas#pointerDragged(int, int) */
        public virtual void pointerDragged(int x, int y)
        {
        }

        /** @see Canvas#pointerReleased(int, int) */
        public virtual void pointerReleased(int x, int y)
        {
        }

        public virtual void pointerPressed(float x1, float y1, float x2, float y2)
        {
            float xDiff1 = x1 - x2;
            float yDiff1 = y1 - y2;

            this.mDoRotation = false;
            this.mDoScale = false;

            this.mWidth = this.mMap.getWidth();
            this.mHeight = this.mMap.getHeight();

            // Angle in radians of the vector from the second point to the first; for (0,0) and
            // (100,0) it is atan2(0, -100) = π, with a pinch of 100.
            this.mAngle = (float)System.MathJava.atan2(yDiff1, xDiff1);
            this.mPressedAngle = this.mAngle;
            this.mPressedPinch = (float)System.MathJava.sqrt(xDiff1 * xDiff1 + yDiff1 * yDiff1);
        }

        public virtual void pointerReleased(int x1, int y1, int x2, int y2)
        {
        }

        /**
         * Provide drag support to 2 pointer events
         * 
         * @param x1
         *            first x axel value
         * @param y1
         *            first y axel value
         * @param x2
         *            second x axel value
         * @param y2
         *            second y axel value 
         */
        public virtual void pointerDragged(float x1, float y1, float x2, float y2)
        {
            float xDiff1 = x1 - x2;
            float yDiff1 = y1 - y2;
            float paramRotation = 0.0f;

            this.mMap.getWidth();
            this.mMap.getHeight();

            float newAngle = (float)System.MathJava.atan2(yDiff1, xDiff1);
            // mAngle moves with each accepted step, so this is a per-step delta; mPressedAngle
            // stays fixed for the mode test.
            float fDiff = newAngle - this.mAngle;

            if (System.MathJava.abs(fDiff) > 0.0001)
            {
                paramRotation = fDiff;
                this.mAngle = newAngle;
            }

            // Once either mode is set, neither is re-tested until the next press.
            if (!this.mDoScale && !this.mDoRotation)
            {

                double newPinch = System.MathJava.abs(System.MathJava.sqrt(xDiff1 * xDiff1 + yDiff1 * yDiff1) - this.mPressedPinch);
                double angleDiff = System.MathJava.abs(System.MathJava.toDegrees(this.mPressedAngle - this.mAngle));

                if (!this.mDoRotation && (newPinch > MIDlet.dpToPx(20)))
                {
                    this.mDoScale = true;
                }

                // Scale takes precedence, because rotation is chosen only when scale was not set
                // just above.
                if (!this.mDoScale && (angleDiff > 5))
                {
                    this.mDoRotation = true;
                }
            }
            this.mRotation = (float)System.MathJava.toDegrees(paramRotation);
        }
    }
}
