/*
 * Implements the Paintable and layer-position contracts with fixed answers: every paint, repaint
 * and animation call returns without drawing, and every query returns a constant. The setAnimation
 * overloads that take an object or an Animation cast it to AnimationPainter and forward to the
 * typed overload, so a wrong type throws before anything happens. An Animation attached to this
 * canvas sees hasBg as false and therefore captures its own background.
 */
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using java.lang;
using java;

namespace pelvabex.gui
{
/// <summary>
///  Hauptpainter
/// </summary>
    public class Painter : Paintable, ILayerPos
    {

        /// <summary>
        /// The layer is not stored, so no later call depends on it.
        /// </summary>
        public Painter(ICanvasLayer layer)
        {
        }

        public bool enableNativeMoveInOutAnimation(int animationHeight)
        {
            return false;
        }

        /// <summary>
        /// Returning false also makes isVisible false, since isVisible forwards here.
        /// </summary>
        public bool isShown()
        {
            return false;
        }

        public void serviceRepaints()
        {
        }

        public void repaintSerially()
        {
        }

        public void repaint()
        {
        }

        public void repaint(int x, int y, int w, int h)
        {
        }

        public virtual void setAnimation(AnimationPainter a)
        {
        }

        public virtual void setAnimation(object a)
        {
            setAnimation((AnimationPainter)a);
        }

        public virtual void setAnimation(object a, ICanvasLayer l)
        {
            setAnimation((AnimationPainter)a);
        }

        public virtual bool isClosed()
        {
            return false;
        }

        public virtual bool isVisible()
        {
            return isShown();
        }



        /// <summary>
        /// The layer argument is ignored, and the cast throws if the animation is not an
        /// AnimationPainter.
        /// </summary>
        public virtual void setAnimation(Animation a, ICanvasLayer l)
        {
            setAnimation((AnimationPainter)a);
        }

        public virtual object getCurrentAnimation()
        {
            return null;
        }



        public virtual bool isAnimationRunning()
        {
            return false;
        }



        public virtual void stopAnimation()
        {
        }

        /// <summary>
        /// Falls back to a full repaint, which does nothing here.
        /// </summary>
        public virtual void repaintAnim()
        {
            repaint();
        }

        public virtual bool isView()
        {
            return true;
        }

        public virtual bool hasBg()
        {
            return false;
        }



        /// <summary>
        /// In a transformed view, Animation.initBg passes these zero sizes to initBgImage, which
        /// then returns null without creating an image.
        /// </summary>
        public virtual int getScreenWidth()
        {
            return 0;
        }



        public virtual int getScreenHeight()
        {
            return 0;
        }



        public void paint(Graphics gr)
        {
        }



        public void onPaint(Graphics g)
        {
        }



        /// <summary>
        /// Every instance reports z position 0.
        /// </summary>
        public int getLayerZPosition()
        {
            return 0;
        }

    }

}
