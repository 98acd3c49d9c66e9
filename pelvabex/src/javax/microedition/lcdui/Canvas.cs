using java.lang;
using java.util;

namespace javax.microedition.lcdui
{
    public abstract class Canvas : Displayable, shared.valderen.microedition.lcdui.CanvasEx
    {
        /// <summary>
        /// FIRE, UP and DOWN share values with TOP and BOTTOM, so codes from the two sets must not
        /// be mixed.
        /// </summary>
        public const int FIRE = 1;
        public const int UP = 2;
        public const int DOWN = 3;
        public const int TOP = 1;
        public const int BOTTOM = 2;
        public const int LEFT = 4;
        public const int RIGHT = 8;

        public abstract void paint(Graphics g);
        /// <summary>
        /// No Windows Forms control backs a canvas, so callers get null here.
        /// </summary>
        public override System.Windows.Forms.Control Control { get { return null;} }

        public Canvas(bool useOGL)
            : base()
        {
        }

        public Canvas()
            : base()
        {

        }

        public int getDisplayHeight()
        {
            // Fixed height, whatever the real window size.
            return 640;
        }

        /// <summary>
        /// Runs the task at once on the calling thread instead of queueing it.
        /// </summary>
        public void postRunnable(Runnable r)
        {
            r.run();
        }

        public static double ContentScaleFactor { get { return 1; } }

        /// <summary>
        /// A canvas has no surface on the desktop, so there is nothing to paint again.
        /// </summary>
        public virtual void repaint()
        {
        }

        public virtual void repaint(int x, int y, int width, int height)
        {
        }

        public virtual void serviceRepaints()
        {
        }

        public virtual void keyPressed(int keyCode)
        {
        }

        public virtual void keyReleased(int keyCode)
        {
        }

        public virtual void keyRepeated(int keyCode)
        {
        }

        /// <summary>
        /// Without a surface a canvas holds no native layers and measures no pointer speed.
        /// </summary>
        public virtual bool hasBgLayer()
        {
            return false;
        }

        public virtual bool addLayer(object layer)
        {
            return false;
        }

        public virtual bool removeLayer(object layer)
        {
            return false;
        }

        public virtual void setFrameLayout(bool useFrameLayout)
        {
        }

        public virtual bool supportsSpeed()
        {
            return false;
        }

        public virtual float pointerXSpeed()
        {
            return 0;
        }

        public virtual float pointerYSpeed()
        {
            return 0;
        }

        public virtual void pointerPressed(int x, int y)
        {
        }

        public virtual void pointerReleased(int x, int y)
        {
        }

        public virtual void pointerDragged(int x, int y)
        {
        }

        /// <summary>
        /// Two pointers at once.
        /// </summary>
        public virtual void pointerPressed(int x1, int y1, int x2, int y2)
        {
        }

        public virtual void pointerReleased(int x1, int y1, int x2, int y2)
        {
        }

        public virtual void pointerDragged(int x1, int y1, int x2, int y2)
        {
        }

        /// <summary>
        /// The game action of a key: FIRE, UP, DOWN, LEFT or RIGHT for the cursor and Enter
        /// keys, 0 for the others.
        /// </summary>
        public virtual int getGameAction(int keyCode)
        {
            switch ((System.Windows.Forms.Keys)keyCode)
            {
                case System.Windows.Forms.Keys.Enter: return FIRE;
                case System.Windows.Forms.Keys.Up: return UP;
                case System.Windows.Forms.Keys.Down: return DOWN;
                case System.Windows.Forms.Keys.Left: return LEFT;
                case System.Windows.Forms.Keys.Right: return RIGHT;
                default: return 0;
            }
        }

        /// <summary>
        /// Makes the canvas current, as a dialog over the screen before it.
        /// </summary>
        public virtual void showDialog()
        {
            showDisplayable(null);
        }

        public virtual void hideDialog()
        {
            hideDisplayable();
        }
    }
}
