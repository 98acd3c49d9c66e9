using java.lang;
using java.util;

namespace javax.microedition.lcdui
{
    public abstract class Canvas : Displayable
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

        public abstract void paint(Graphics p0);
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
    }
}
