/*
 * Sets an item's background and text colors as ints.
 */
using pelvabex.util;


namespace valderen.microedition.lcdui {

	public interface IItemEx {
		void setItemBackgroundColor(int color);
		void setItemTextColor(int color);
	}

}
