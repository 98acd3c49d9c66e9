/*
 * Casts a UI item to the extended-item interface when it implements it; otherwise, including for
 * null, returns null.
 */
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui
{
 public class ItemExHelper : java.lang.ObjectJava
 {
   public static IItemEx toItemEx(Item item) {
     object o = (object)item;
     if (o is IItemEx) {
       return (IItemEx)o;
     }
     else {
       return null;
     }
   }
 }
}
