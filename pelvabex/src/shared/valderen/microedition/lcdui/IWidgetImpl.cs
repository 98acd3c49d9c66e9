/*
 * Integer codes for how much of a widget is visible; RichList checks for the full code, 2.
 */
namespace shared.valderen.microedition.lcdui
{
    
    public class IWidgetImpl
    {
        public const int VISIBLE_MODE_NON = 0;
        
        public const int VISIBLE_MODE_HALF = 1;
        
        public const int VISIBLE_MODE_FULL = 2;
        
        public const int VISIBLE_MODE_INIT = 10;

    }
}
