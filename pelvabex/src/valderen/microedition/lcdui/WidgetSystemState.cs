/*
 * Plain holder for the current widget mode and widget id.
 */
namespace valderen.microedition.lcdui
{
 public class WidgetSystemState : java.lang.ObjectJava
 {
   public int CurrentWidgetMode;
   public string CurrentWidgetId;
}
}
