/*
 * Runs a timed frame animation inside a rectangle of a Paintable canvas. The duration mode decides
 * how elapsed time is measured: mode 1 counts render calls, mode 2 measures milliseconds from the
 * first render, and mode 3 draws on request without pacing. render draws a frame and sleeps to
 * keep mDelay between frames; hasFrame decides whether another frame is due; getProgress and
 * getProgressCos turn the elapsed duration into a 0..1 value. run either asks the canvas to
 * repaint the clip area once, or loops over render until hasFrame fails and then releases. A
 * background image captured by initBg is drawn first in each frame.
 */
using System;
using javax.microedition.lcdui;
using valderen.platform;
using shared.valderen.gui;
using shared.valderen.util;
using java.lang;
using java;

namespace pelvabex.gui
{
    public class Animation : ObjectJava ,IAnimation, java.lang.Runnable {

        /** Position of animation */
        public int mX, mY;
        /** Dimension of animation */
        public int mWidth, mHeight;
        public int mBorder;
        /** Delay between two frames */
        public int mDelay;
        /** Duration modes: counted in repaints (1), in ms (2), event driven: each frame is drawn on request (3), or stopped (0) */
        public const int DURATION_STOP = 0;
        public const int DURATION_REPAINT = 1;
        public const int DURATION_MANUAL = 3;

        /** Duration in ms or frames */
        public int mDurationMode;
        public int mDurationExp;
        public long mDurationCur;
        /** background image */
        public Image mBgImage;
        
        /// <summary>
        /// Time of the last finished frame; render measures the remaining delay from it.
        /// </summary>
        public long mPtime;

        public bool mStopRendering;

        public Paintable mCanvas;

        /// <summary>
        /// When true, each run call requests one repaint instead of driving all frames itself.
        /// </summary>
        public bool mSingleTimeExecution;
        public bool mDragEnabled;
        public bool mAlive;
        public int mRepaintCounter;
        public bool mBgImageFullSize;
        public bool mHasFg;
        public bool mForceFullRepaint;

        /** Shall the Canvas ignore all user events, while the animation is running? */
        public bool mSuppressKeyAndMouseEventsWhenRunning;

        /// <summary>
        /// Set once mode 2 runs out of time, so exactly one extra frame is rendered with progress
        /// fixed at 1.0.
        /// </summary>
        public bool mOnce;

        private void  initMembers() {
            mPtime = time();
            mHasFg = true;
            mSuppressKeyAndMouseEventsWhenRunning = true;
            mOnce = false;
        }

        public virtual void  setCanvas(Paintable c) {
            mCanvas = c;
        }

        /**
         * Create a non-searchable animation
         */
        public Animation(int x, int y, int width, int height, int delay) :
               this(x, y, width, height, 0, delay, 0, 1, true) {
        }

        /// <summary>
        /// Border is 0; the duration arguments go straight to setDuration.
        /// </summary>
        public Animation(int x, int y, int width, int height, int delay,
                         int duration_frames_seconds, int duration_mode, bool singleTimeExecution) :
                this(x, y, width, height, 0, delay, duration_frames_seconds, duration_mode,
                singleTimeExecution) {
        }

        public Animation(int x, int y, int width, int height, int border, int delay,
                         int duration_frames_seconds, int duration_mode, bool singleTimeExecution) {
            initMembers();
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
            mDelay = delay;
            mBorder = border;
            mSingleTimeExecution = singleTimeExecution;
            setDuration(duration_frames_seconds, duration_mode);
        }

        public virtual java.lang.Runnable  release() {
            // Resets state for reuse, drops the background image and returns this so the caller
            // can schedule it again.
            mRepaintCounter = 0;
            mBgImage = null;
            mAlive = false;
            return this;
        }
        
        public virtual java.lang.Runnable  release(Graphics g) {
            try {
                // Draws one last frame, with errors only printed, before releasing.
                draw(g);
            } catch (System.Exception e) {
                ExceptionEx.printStackTrace(e);
            }
            return release();
        }

        /**
         * @return the mAlive
         */
        public virtual bool  isAlive() {
            return mAlive;
        }

        public virtual void  setAlive(bool f) {
            mAlive = f;
        }

        /**
         * 
         * @see pelvabex.gui.IAnimation#resetRepaintCounter()
         */
        public virtual void  resetRepaintCounter() {
            mRepaintCounter = 0;
        }

        public virtual void  stopRendering() {
            mStopRendering = true;
        }

        public virtual bool  isStopRendering() {
            return mStopRendering;
        }

        public virtual int getDurationMode() {
            return mDurationMode;
        }

        /**
         * set duration mode
         * @param frames_or_ms
         * @param mode
         */
        public virtual void  setDuration(int frames_or_ms, int mode) {
            mDurationMode = mode;
            mDurationCur = 0;
            mDurationExp = frames_or_ms;
            // Mode 2 keeps a start timestamp in mDurationCur rather than a count; getDuration
            // reports 0 while it is negative.
            if (mDurationMode == 2) {
                mDurationCur = -1; // to be filled after first render takes place!
            }
        }

        public static long time() {
            
            return Platform.Instance.getAnimationTime();
        }

        public virtual long getTime() {
            return mPtime;
        }

        /**
         * Call draw with given Graphics.
         * Wait statement is set inside this function.
         * 
         * @see IAnimation.render()
         */
        public virtual java.lang.Runnable  render(Graphics g) {
            if (mRepaintCounter > 0) {
                // Each render consumes one repaint request counted by run.
                mRepaintCounter--;
            }
            // Mode 1 adds one unit per render. Mode 2 starts its clock on the first render only.
            if (mDurationMode == 1) {
                mDurationCur++;
            } else if (mDurationMode == 2 && mDurationCur < 0) {
                mDurationCur = time();
            }
            // Manual mode draws and returns null, skipping the frame pacing below.
            if (mDurationMode == 3) {
                try {
                    draw(g);
                } catch (System.Exception e) {
                    ExceptionEx.printStackTrace(e);
                }

                return null;
            }
            try {
                draw(g);
            } catch (System.Exception e2) {
                ExceptionEx.printStackTrace(e2);
            }
            long te = time();
            // Sleeps only for what is left of the delay. With mDelay 40 and 15 ms since the last
            // frame, it sleeps 25 ms; if the frame took longer than mDelay, there is no sleep.
            long mtime = mDelay - ( te - mPtime );
            if( mtime > 0) {
                try {
                    java.lang.Thread.sleep(mtime);
                } catch (System.Exception e) {
                }
            }
            // Read again after sleeping, so the next delay counts from now.
            mPtime = time();
            return this;
        }

        public virtual Graphics initBg() {
            Graphics g = null;
            // A background is captured only when the canvas has none. With a transformed view, the
            // capture covers the whole screen instead of the animation rectangle.
            if (!mCanvas.hasBg()) {
                g = GuiMaster.hasTransformedView() ? initBgImage(mCanvas.getScreenWidth(),
                        mCanvas.getScreenHeight()) : initBgImage();
            }
            return g;
        }

        public virtual Graphics initBgImage() {
            mBgImageFullSize = false;
            if (mWidth == 0 || mHeight == 0 || !needBg()) {
                return null;
            }
            // The image extends mBorder on every side. The translation makes screen point (mX -
            // mBorder, mY - mBorder) the image origin and cancels any existing translation: mX 10,
            // mBorder 2 and no prior translation give dx -8.
            mBgImage = GraphicsImage.createImage(mWidth + (mBorder << 1), mHeight +
                    (mBorder << 1), false);
            Graphics g = mBgImage.getGraphics();
            int dx = -(mX - mBorder) - g.getTranslateX();
            int dy = -(mY - mBorder) - g.getTranslateY();
            g.translate(dx, dy);
            return g;
        }

        public virtual Graphics initBgImage(int width, int height) {
            mBgImageFullSize = true;
            // Full-screen capture; draw then places it at 0,0.
            if (width == 0 || height == 0 || !needBg()) {
                return null;
            }
            mBgImage = GraphicsImage.createImage(width, height, false);
            return mBgImage.getGraphics();
        }

        public virtual Image getBgImage() {
            return mBgImage;
        }

        public virtual int getDuration() {
            if (mDurationMode == 2) {
                // Mode 2 returns the milliseconds since the first render, or 0 before it. Other
                // modes return mDurationCur, which only mode 1 increments.
                return (mDurationCur < 0) ? 0 : (int) (time() - mDurationCur);
            } else {
                return (int) mDurationCur;
            }
        }

        public virtual int getRemainingDuration() {
            return mDurationExp - getDuration();
        }

        public virtual float getAccelerateDecelerateInterpolator(float input) {
            return Platform.Instance.getAccelerateDecelerateInterpolator(input);
        }

        public virtual float getAccelerationInterpolation(float input) {
        
            return Platform.Instance.getAccelerationInterpolation(input);
        }

        public static double cosAcceleration(double t) {
            // Eases 0..1 along half a cosine: t 0 gives 0, t 0.5 gives 0.5 and t 1 gives 1, moving
            // slowly at both ends.
            return (System.MathJava .cos(System.Math.PI - System.Math.PI * t * 1.0) + 1) / 2;
        }

        public virtual double getProgressCos() {
            if (mOnce) {
                return 1.0;
            }
            return cosAcceleration(getProgress());
        }

        public virtual double getProgress() {
            if (mOnce) {
                return 1.0;
            }
            // Clamped to 1.0 once the expected duration has passed; 300 ms of 1000 gives 0.3.
            double dp = (double) getDuration() / (double) mDurationExp;
            if (dp > 1.0) {
                dp = 1.0;
            }
            return dp;
        }

        public virtual bool  hasFrame() {
            if (mStopRendering) {
                mAlive = false;
                return mAlive;
            }
            // With an expected duration of 0, as the five-argument constructor sets, no frame is
            // due, because 0 < 0 fails.
            bool drendering = getDuration() < mDurationExp;
            // In mode 2, time can pass the end between frames. One more frame is allowed, and
            // mOnce makes its progress exactly 1.0, so the final state is drawn.
            if (!drendering && !mOnce && mDurationMode == 2) {
                mOnce = true;
                drendering = true;
            }
            mAlive = drendering;
            return drendering;
        }

        public virtual void  draw(Graphics g) {
            if (g != null && mBgImage != null) {
                if (mBgImageFullSize) {
                    g.drawImage(mBgImage, 0, 0, 0);
                } else {
                    g.drawImage(mBgImage, mX - mBorder, mY - mBorder, 0);
                }
            }
        }

        public virtual void  paint(Graphics g) {
        }

        public virtual int getClipX() {
            return mX - mBorder;
        }

        public virtual int getClipY() {
            return mY - mBorder;
        }

        public virtual int getClipW() {
            return mWidth + (mBorder << 1);
        }

        public virtual int getClipH() {
            return mHeight + (mBorder << 1);
        }

        public virtual void  run() {
            if (mCanvas == null) {
                return;
            }
            int xx = getClipX();
            int xy = getClipY(); 
            int w =  getClipW();
            int h =   getClipH();
            if (mSingleTimeExecution) {
                // Repaints only the clip rectangle when it lies at non-negative coordinates, has a
                // size, the animation is alive and no full repaint is forced. Otherwise it asks
                // for repaintAnim.
                if (!mForceFullRepaint && xx >= 0 && xy >= 0 && w > 0 && h > 0 && mAlive) {
                    mCanvas.repaint(xx, xy, w, h);
                } else {
                    mCanvas.repaintAnim();
                }
                mRepaintCounter++;
            } else {
                // Renders with no Graphics, so draw paints nothing, until hasFrame turns false.
                // This blocks the calling thread for the whole animation.
                while (hasFrame()) {
                    render(null);
                    mRepaintCounter++;
                }
                release();
            }
        }

        public virtual void  pointerGesture(int gesture) {
        }

        public virtual void  pointerPressed(int x, int y) {
        }

        public virtual void  pointerReleased(int x, int y) {
        }

        public virtual void  pointerDragged(int x, int y) {
        }

        public virtual void  pointerPressed(int x1, int y1, int x2, int y2) {
        }

        public virtual void  pointerReleased(int x1, int y1, int x2, int y2) {
        }

        public virtual void  pointerDragged(int x1, int y1, int x2, int y2) {
        }

        public virtual bool  keyCodePressed(int k) {
            return false;
        }

        /**
         * Return true if background image has to be stored. The bool value indicates
         * that this internal animation needs background image.s
         * 
         * @return always returns true but can be overridden from other animations
         */
        public virtual bool  needBg() {
            // Returning false skips background capture in both initBgImage overloads.
            return true;
        }

        public virtual void  setDragging(bool _drag) {
            mDragEnabled = _drag;
        }
        
        public virtual bool  needDragged() {
            return mDragEnabled;
        }

        public override string  ToString() {
            return "Alive = " + mAlive + "mStopRendering = " + mStopRendering;
        }
    }
}
