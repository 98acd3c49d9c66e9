/*
 * Declares a submenu panel attached to a menu bar. It reports its size and is shown relative to a
 * previous submenu, a bar y position and two x positions. It draws at a point and handles keys and
 * pointer events. It can size its items automatically, report the widest width it needs, and take
 * a border offset and a maximum height.
 */
using pelvabex.location;
using pelvabex.util;
using pelvabex.gps;
using valderen.location;
using valderen.microedition.location;
using valderen.services;
using valderen.mapobject.store.mapper;
using pelvabex.map;
using pelvabex.license;
using java.io;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace pelvabex.gui {
	public interface ISubMenuList {

		void setMenuBar(IMenuBarPane bar);

		int getWidth();

		int getHeight();


		void showMenu(ISubMenuList previous, int yposbar, int xpos1, int xpos2);

		void hideMenu();

		void draw(int x, int y, Graphics g);

		void release();

		bool shouldHideMenu();

		int keyAction(int key);

		bool pointerPressed(int x, int y);

		bool pointerReleased(int x, int y);

		bool pointerDragged(int x, int y);

		bool hasFont();

		void doItemAutoSize();

		int getMaximalRequiredWidth();

		void setBorder(int offset);

		void setMaxHeight(int height);

	}

}
