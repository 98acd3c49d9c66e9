/*
 * List extension that appends ListItem objects and returns an int, looks up item ids by name,
 * updates the layout and sets focus.
 */
using java.lang;
using valderen.gui;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface IListEx {

        int append(ListItem item);

        int getItemIdByItemName(string name);

        void updateLayout();

        void setFocus(int elementNum, bool exp);
    }
}
