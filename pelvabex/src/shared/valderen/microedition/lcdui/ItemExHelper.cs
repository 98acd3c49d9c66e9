/*
 * Returns the item as IItemEx when it implements that interface, and null otherwise or for a null
 * item, so callers check the result.
 */
using System;
using valderen.microedition.lcdui;
using java.lang;

namespace shared.valderen.microedition.lcdui
{
    public class ItemExHelper : ObjectJava          
    {
        public static IItemEx toItemEx(javax.microedition.lcdui.Item item)
        {
            System.Object i = item;
            if (i is IItemEx)
            {
                return (IItemEx)i;
            }
            return null;
        }
    }
}
