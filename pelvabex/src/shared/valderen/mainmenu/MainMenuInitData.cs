/*
 * Bundles the menu's width, height and overlay displayer; MainMenuCrossPlatform's constructor
 * takes the displayer from it.
 */
using shared.valderen.gui;
using ObjectJava = java.lang.ObjectJava;

namespace shared.valderen.mainmenu {
public class MainMenuInitData : ObjectJava {
	public int width;
	public int height;
	public IOverlayDisplayer displayer;

	public MainMenuInitData(int width, int height, IOverlayDisplayer displayer) {
		this.width = width;
		this.height = height;
		this.displayer = displayer;
	}

	public virtual int getWidth() {
		return width;
	}

	public virtual int getHeight() {
		return height;
	}

	public virtual IOverlayDisplayer getDisplayer() {
		return displayer;
	}
}
}
