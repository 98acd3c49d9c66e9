/*
 * Pairs a submenu row's item (parent) with an extra command picked on that row (child);
 * SubMenuCrossPlatform passes the pair to the child's callback.
 */
using ObjectJava = java.lang.ObjectJava;

namespace shared.valderen.mainmenu {
public class MenuItemDefTuple : ObjectJava {
	public MenuItemDef parent;
	public MenuItemDef child;
	public MenuItemDefTuple(MenuItemDef parent, MenuItemDef child) {
		this.parent = parent;
		this.child = child;
	}
	public virtual MenuItemDef getParent() {
		return parent;
	}
	public virtual MenuItemDef getChild() {
		return child;
	}
}
}
