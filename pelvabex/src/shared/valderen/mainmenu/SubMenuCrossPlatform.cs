/*
 * Shows one submenu as a popup list and keeps the list in step with a model of SubmenuItem
 * entries. addItem, removeAll and updateHiddenChecks change the model. rebuild then adds, removes
 * or refreshes ListItem rows so that non-hidden items are displayed, each with its extra commands
 * turned into Command objects through the parent menu. The list is its own command listener:
 * commandAction maps the selected row and the picked Command back to menu definitions and runs the
 * matching callback.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.util;
using ObjectJava = java.lang.ObjectJava;
using LibMain = global::valderen.util.LibMain;
using ListItem = shared.valderen.microedition.lcdui.ListItem;
using VisualisationMode = shared.valderen.microedition.lcdui.VisualisationMode;

namespace shared.valderen.mainmenu {

public class SubMenuCrossPlatform : List, ISubMenu, CommandListener {
	public VectorNS<ISubMenuItem> items;
	/// <summary>
	/// Holds the rows currently appended to the list, by model item; any visible item missing here
	/// is appended on the next rebuild.
	/// </summary>
	public java.util.Map<ISubMenuItem, ListItem> viewItems;
	public MainMenuCrossPlatform parentMenu;
	private void initMembers() {
		items = new VectorNS<ISubMenuItem>();
		viewItems = new java.util.HashMap<ISubMenuItem, ListItem>();
	}

	public SubMenuCrossPlatform(MainMenuCrossPlatform mainMenu, String title)
		: base(title, VisualisationMode.DisplayAsPopup)
	{
		initMembers();
		setCommandListener(this);
		parentMenu = mainMenu;
	}

	/// <summary>
	/// With update false the row appears only after a later rebuild, so callers can add several
	/// items and rebuild once.
	/// </summary>
	public virtual ISubMenuItem addItem(MenuItemDef item, bool update) {
		SubmenuItem menuItem = new SubmenuItem(item);
		items.add(menuItem);
		if (update) {
			rebuild();
		}
		return menuItem;
	}
	
	public virtual void removeAll() {
		// Removes each row from the list before the model is cleared; the final rebuild then only
		// refreshes the layout.
		foreach (ISubMenuItem i in items) {
			ListItem li = i.getListItem();
			delete(li);
			viewItems.remove(i);
		}
		items.clear();
		rebuild();
	}
	
	/// <summary>
	/// Rebuilds only when at least one item's hidden state changed. The cast expects items created
	/// by addItem.
	/// </summary>
	public virtual void updateHiddenChecks() {
		int numUpdates = 0;
		foreach (ISubMenuItem isMenuItem in items) {
			if (((SubmenuItem)(Object)isMenuItem).getItem().requestUpdateHiddenState(isMenuItem)) {
				numUpdates++;
			}
		}
		if (numUpdates > 0) {
			rebuild();
		}
	}
	
	public virtual void rebuild() {
		foreach (ISubMenuItem i in items) {
			if (i.isHidden()) {
				ListItem li = i.getListItem();
				delete(li);
				viewItems.remove(i);
			}
			else {
				// A missing row is appended at the end, so an item shown again after being hidden
				// comes after the rows already present. An existing row gets only its commands
				// refreshed, not its text or icon.
				ListItem li = viewItems.get(i);
				if (li == null) {
					ListItem newItem = toListItem((SubmenuItem)(Object)i);
					append(newItem);
					viewItems.put(i, newItem);
				}
				else {
					li.mCommands = toCommands(((SubmenuItem)(Object)i).getCommands());
				}
			}
		}
		updateLayout();
	}

	public virtual ListItem toListItem(SubmenuItem subMenuItem) {
		MenuItemDef item = subMenuItem.getItem();
		Image icon = null;
		if (item.getIcon() != null) {
			icon = LibMain.getContext().getIcon(LibMain.getContext().getIconStyleSet().ListsStyle, IconState.Default, item.getIcon());
		}
		ListItem res = new ListItem(item.getText(), icon, item.getDescription(), -1, true, true);
		res.mCommands = toCommands(subMenuItem.getCommands());
		// The tag leads commandAction from the selected row back to its SubmenuItem; setListItem
		// stores the reverse link that removeAll and rebuild use to delete the row.
		res.mTag = subMenuItem;
		res.mHidden = subMenuItem.hidden;
		subMenuItem.setListItem(res);
		return res;
	}

	/// <summary>
	/// The def's tag caches its Command, so each def gets one Command and one commandLookup entry
	/// however often rows are rebuilt.
	/// </summary>
	public virtual Command[] toCommands(VectorNS<MenuItemDef> commands) {
		VectorNS<Command> res = new VectorNS<Command>();
		foreach (MenuItemDef i in commands) {
			if (i.getTag() != null) {
				res.add((Command)i.getTag());
			}
			else {
				Command cmd = parentMenu.createCommand(i);
				i.setTag(cmd);
				res.add(cmd);
			}
		}
		return res.toArray(new Command[res.size()]);
	}

	/// <summary>
	/// Does nothing without a selected row. A Command known to the parent menu is an extra command:
	/// its own callback gets a MenuItemDefTuple of row item and command, and the menu stays open.
	/// Any other Command selects the row item itself, and afterMenuItemSelected runs only when that
	/// item has a callback.
	/// </summary>
	public virtual void commandAction(Command c, Displayable d) {
		int index = getSelectedIndex();
		if (index >= 0) {
			SubmenuItem si = (SubmenuItem)getItem(index).mTag;
			MenuItemDef child = parentMenu.command2MenuItemDef(c);
			if (child != null) {
				if (child.getCallback() != null) {
					child.getCallback().onMenuItemSelected(new MenuItemDefTuple(si.getItem(), child));
				}
			}
			else {
				IMenuCallback cb = si.getItem().getCallback();
				if (cb != null) {
					cb.onMenuItemSelected(si.getItem());
					afterMenuItemSelected();
				}
			}
		}
	}
	
	/// <summary>
	/// A hook run after a row item's callback; it is empty here, and ClosingSubMenu overrides it to
	/// close the tab menu.
	/// </summary>
	public virtual void afterMenuItemSelected() {
		
	}

	public virtual int getItemCount() {
		return items.size();
	}

	/// <summary>
	/// Returns the live model vector, not a copy.
	/// </summary>
	public virtual VectorNS<ISubMenuItem> getItems() {
		return items;
	}

	public class SubmenuItem : ObjectJava, ISubMenuItem {		
		public MenuItemDef item;
		public bool hidden;
		/// <summary>
		/// The extra commands shown on this row; addCommand fills the list, and rebuild turns each
		/// entry into a Command.
		/// </summary>
		public VectorNS<MenuItemDef> commands;
		public ListItem listItem;
		private void initMembers() {
			commands = new VectorNS<MenuItemDef>();
		}

		public SubmenuItem(MenuItemDef itemDef) {
			initMembers();
			item = itemDef;
		}


		public virtual void setHidden(bool f) {
			hidden = f;
		}

		public virtual bool isHidden() {
			return hidden;
		}

		public virtual MenuItemDef getItem() {
			return item;
		}

		public virtual void addCommand(MenuItemDef command) {
			commands.add(command);
		}

		public virtual VectorNS<MenuItemDef> getCommands() {
			return commands;
		}
		
		public virtual MenuItemDef getMenuItemDef() {
			return item;
		}
		
		public virtual void setListItem(ListItem listItem) {
			this.listItem = listItem;
		}
		
		public virtual ListItem getListItem() {
			return listItem;
		}
	}
}
}
