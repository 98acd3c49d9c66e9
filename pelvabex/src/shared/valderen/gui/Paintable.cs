using valderen.gui;
using javax.microedition.lcdui;
using ICanvasLayer = pelvabex.gui.ICanvasLayer;

namespace shared.valderen.gui {
    /// <summary>
    /// Drawable surface contract: animation control, several repaint variants, visibility queries
    /// and the paint callback.
    /// </summary>
    public interface Paintable {

        /**
        * set an animation which runs using the system animation thread, should be called in ui thread !!
        * @param a
        */
        void setAnimation(object a);

        /// <summary>
        /// Same as setAnimation(object) but bound to one canvas layer, so only that layer is driven
        /// by the animation.
        /// </summary>
        void setAnimation(object a, ICanvasLayer l);

        /**
        * @return null or  an QtSequence , or a animation with added property value holder and with setter "animate"
        */
        object getCurrentAnimation();

        /// <summary>
        /// Lets callers avoid starting a second animation or skipping repaints while one is still
        /// active.
        /// </summary>
        bool isAnimationRunning();

        /**
        * it stops any project animation
        */
        void stopAnimation();

        /// <summary>
        /// Repaints only the given rectangle; width and height are in pixels from the x, y origin.
        /// </summary>
        void repaint(int x, int y, int width, int height);
        /** repaint asynchronously */
        void repaint();
        /** only repaint when animation is active. (a bit more efficient) */
        void repaintAnim();

        /** repaint serially using lock */
        void repaintSerially();

        /** waits until the current GUI-repaint cycle is completed (I not need to repaint) 
        public <b> wait infinitively until current repaints processing
        is finished. Use it only in critical sections, when by waiting runs to a GUI-lock because
        of the {@link ScreensaverWatchdog} to ensure a consistent view of any user interface data.</b>
        Use this method only to wait until a running Gui-repaint-cycle is finished , not until in the
        repaint-cycle-queue are some more pending repaints further waiting
        !!! */
        void serviceRepaints();

        /**
        * are we visible
        * ugly hack for activitys
        */
        bool isShown();

        /** is there any outer window manager/decoration who draws a background , then we can draw transparent */
        bool isView();

        /// <summary>
        /// True when a background is already drawn, so the painter need not fill the area itself.
        /// </summary>
        bool hasBg();

        /// <summary>
        /// Screen size in pixels, used for layout before onPaint has any graphics to measure.
        /// </summary>
        int getScreenWidth();
        int getScreenHeight();

        /// <summary>
        /// Paint callback; all drawing goes to the passed Graphics, which is only valid during this
        /// call.
        /// </summary>
        void onPaint(Graphics g);
    }
}
