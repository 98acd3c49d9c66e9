/*
 * Item extension for setting background and text colors as int values.
 */
using java.lang;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface IItemEx {

        void setItemBackgroundColor(int color);

        void setItemTextColor(int color);
    }
}
