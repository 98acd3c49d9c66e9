/*
 * Builds the main menu as a row of tabs, one per top-level item, each holding a ClosingSubMenu
 * list with that item's entries. addItem creates the submenu and its tab and records the submenu
 * in submenuLookup. Submenus turn their items' extra commands into Command objects through
 * createCommand, which records each one in commandLookup so that command2MenuItemDef can map a
 * picked Command back. The menu is shown through the overlay displayer and closes when a submenu
 * reports a finished selection. The owner-draw methods draw nothing, claim every point while shown
 * and return true for pointer events.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.gui;
using ObjectJava = java.lang.ObjectJava;
using IconState = shared.valderen.util.IconState;
using TabController = valderen.microedition.lcdui.TabController;
using TabPage = valderen.microedition.lcdui.TabPage;
using Platform = global::valderen.platform.Platform;
using LibMain = global::valderen.util.LibMain;

namespace shared.valderen.mainmenu {

public class MainMenuCrossPlatform : ObjectJava, IMainMenu, IMainMenuOwnerdraw {
	public TabController tabs;
	/// <summary>
	/// Keyed by the MenuItemDef given to addItem; setBorderText walks its values to update every
	/// submenu.
	/// </summary>
	public java.util.Hashtable<MenuItemDef, ISubMenu> submenuLookup;
	public IOverlayDisplayer overlayDisplayer;
	/// <summary>
	/// Grows by one entry per createCommand call; SubMenuCrossPlatform caches each Command in its
	/// def's tag, so a def is normally registered once.
	/// </summary>
	public java.util.Hashtable<Command, MenuItemDef> commandLookup;
	/// <summary>
	/// Kept so that submenus created after setBorderText still get the hint text.
	/// </summary>
	public String borderText;
	private void initMembers() {
		submenuLookup = new java.util.Hashtable<MenuItemDef, ISubMenu>();
		commandLookup = new java.util.Hashtable<Command, MenuItemDef>();
	}

	public MainMenuCrossPlatform(MainMenuInitData init) {
		initMembers();
		tabs = new MenuTabController(this);
		// May be null, in which case setEnabled(true) shows nothing.
		overlayDisplayer = init.getDisplayer();
	}

	public virtual Command createCommand(MenuItemDef command) {
		Command result = new Command(command.getText(), Command.ITEM, 0);
		if (command.getIcon() != null) {
			result.setImageName(command.getIcon());
		}
		commandLookup.put(result, command);
		return result;
	}
	public virtual MenuItemDef command2MenuItemDef(Command command) {
		return commandLookup.get(command);
	}

	/// <summary>
	/// Enabled means the tab controller is currently shown.
	/// </summary>
	public virtual bool isEnabled() {
		return tabs.isShown();
	}

	/// <summary>
	/// Only true acts, by showing the tabs animated as the top overlay; false does nothing here,
	/// and closing goes through tabs.hide.
	/// </summary>
	public virtual void setEnabled(bool f) {
		if (f) {
			if (overlayDisplayer != null) {
				overlayDisplayer.showTopAnimated(tabs);
			}
		}
	}
	
	public virtual ISubMenu addItem(MenuItemDef item) {
		// This menu is passed twice: as the submenu's parent, used to create and look up commands,
		// and as the owner whose tabs are hidden after a selection.
		SubMenuCrossPlatform result = new ClosingSubMenu(this, item.getText(), this);
		if (borderText != null) {
			result.setHintText(borderText);
		}
		// On Android the tab gets no title and getIcon draws the item text into the icon instead;
		// elsewhere the text is the tab title.
		TabPage page = new TabPage(Platform.Instance.isAndroid() ? null : item.getText(), getIcon(item.getIcon(), item.getText()), result);
		tabs.addTab(page);
		submenuLookup.put(item, result);
		return result;
	}
	
	public virtual ISubMenu getItem(MenuItemDef item) {
		return submenuLookup.get(item);
	}

	/// <summary>
	/// Ignores the coordinates: while the tabs are shown, every point counts as inside the menu.
	/// </summary>
	public virtual bool contains(int x, int y) {
		return isEnabled();
	}
		
	public virtual bool draw(Graphics g) {
		return false;
	}

	public virtual void initSize(int w, int h) {
	}

	public virtual bool pointerDragged(int x, int y) {
		return true;
	}

	public virtual bool pointerPressed(int x, int y) {
		return true;
	}

	public virtual bool pointerReleasedChecked(int x, int y, int lastPressedX,
			int lastPressedY) {
		return true;
	}

	public virtual int keyAction(int key, int keyCode) {
		return 0;
	}
	
	/// <summary>
	/// Sizes the icon to the tab controller's preferred tab image size. On Android it adds the text
	/// and uses the default state; elsewhere it adds no text and uses the inverse state.
	/// </summary>
	public virtual Image getIcon(String iconName, String textE) {
		String textPortrait = Platform.Instance.isAndroid() ? textE : null;
		return LibMain.getContext().getIcon(LibMain.getContext().getIconStyleSet().ListsStyleNoBox.withSize(tabs.getPreferredTabImageWidth(), tabs.getPreferredTabImageHeight()).withText(textPortrait), Platform.Instance.isAndroid() ? IconState.Default : IconState.DefaultInverse, iconName);
	}

	public virtual bool shouldHideNavItems() {
		return false;
	}

	public virtual void setBorderText(String txt) {
		borderText = txt;
		tabs.setHeaderText(txt);
		// The cast holds because addItem stores only ClosingSubMenu instances.
		foreach (ISubMenu i in submenuLookup.values()) {
			((SubMenuCrossPlatform)(Object)i).setHintText(txt);
		}
	}

	/// <summary>
	/// A tab controller that tells the owning menu each time it hides.
	/// </summary>
	public class MenuTabController : TabController {
		private MainMenuCrossPlatform owner;

		public MenuTabController(MainMenuCrossPlatform owner) {
			this.owner = owner;
		}

		public override void hide(bool animated) {
			base.hide(animated);
			owner.setEnabled(false);
		}
	}

	/// <summary>
	/// A submenu that closes the whole tab menu, animated, once a row selection has run its
	/// callback.
	/// </summary>
	public class ClosingSubMenu : SubMenuCrossPlatform {
		private MainMenuCrossPlatform owner;

		public ClosingSubMenu(MainMenuCrossPlatform mainMenu, String title, MainMenuCrossPlatform owner)
			: base(mainMenu, title)
		{
			this.owner = owner;
		}

		public override void afterMenuItemSelected() {
			owner.tabs.hide(true);
		}
	}
}
}
