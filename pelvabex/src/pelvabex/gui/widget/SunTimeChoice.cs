/*
 * Implements IWidget with no behaviour: each interface method is empty or returns a default (0 for
 * the visible mode, null for the id and the displayable), and processDateTimeEvent is a virtual
 * no-op that subclasses can override to receive date and time values.
 */
using System;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace pelvabex.gui.widget
{
    public class SunTimeChoice : IWidget
    {
        public virtual void processDateTimeEvent(int year, int month, int day, int hour, int minute)
        {

        }

        public int getVisibleMode()
        {
            return 0;
        }
        public void addWidget()
        {
        }

        public void showWidget()
        {
        }

        public void hideWidget()
        {
        }

        public String getWidgetId()
        {
            return null;
        }

        public void initSize(int w, int h)
        {
        }

        public Displayable getDisplayable()
        {
            return null;
        }

        public void addAsCurrentWidget()
        {
        }

        public void onMenu()
        {
        }
    }
}
