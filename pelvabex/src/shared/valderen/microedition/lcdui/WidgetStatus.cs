/*
 * Two fixed instances, Added and Removed, compared by reference as widget change states.
 */
namespace shared.valderen.microedition.lcdui
{
    public class WidgetStatus : java.lang.ObjectJava
    {
        internal WidgetStatus()
        {
        }

        public static WidgetStatus Added = new WidgetStatus();

        public static WidgetStatus Removed = new WidgetStatus();
    }
}
