/*
 * Forwards pointer speed queries to a canvas that must be a CanvasEx. The pointer event methods
 * accept events and do nothing.
 */
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using java.lang;
using java;

namespace pelvabex.gui
{
    public class TouchSpeedCalculator
    {

        private CanvasEx mTarget;

        public TouchSpeedCalculator(Canvas target)
        {
            // For any other Canvas type, the cast throws InvalidCastException here at
            // construction.
            mTarget = (CanvasEx)target;
        }

        public float pointerXSpeed()
        {
            return mTarget.pointerXSpeed();
        }

        public float pointerYSpeed()
        {
            return mTarget.pointerYSpeed();
        }

        public void pointerPressed(int x, int y)
        {
        }

        public void pointerReleased(int x, int y)
        {
        }

        public void pointerDragged(int x, int y)
        {
        }
    }

}
