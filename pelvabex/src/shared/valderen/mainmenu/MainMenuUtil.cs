/*
 * Wraps an ISubMenu so that a post-processor sees each item right after it is added. Every other
 * call passes straight to the wrapped submenu.
 */
using shared.valderen.util;
using ObjectJava = java.lang.ObjectJava;

namespace shared.valderen.mainmenu {
public class MainMenuUtil : ObjectJava {
	public static ISubMenu createSubMenuAdapter(ISubMenu subMenu,
			ISubMenuItemPostProcessor itemPostAddProcessor) {
		return new SubMenuAdapter(subMenu, itemPostAddProcessor);
	}

	public class SubMenuAdapter : ISubMenu {
		private ISubMenu subMenu;
		private ISubMenuItemPostProcessor itemPostAddProcessor;

		public SubMenuAdapter(ISubMenu subMenu, ISubMenuItemPostProcessor itemPostAddProcessor) {
			this.subMenu = subMenu;
			this.itemPostAddProcessor = itemPostAddProcessor;
		}

		public virtual ISubMenuItem addItem(MenuItemDef item, bool update) {
			// Adds without rebuilding, so anything onAfterItemAdded changes on the new item is in
			// place before a single rebuild builds its row.
			ISubMenuItem result = subMenu.addItem(item, false);
			if (itemPostAddProcessor != null) {
				itemPostAddProcessor.onAfterItemAdded(item, result);
			}
			// With update false nothing is rebuilt, and the caller must call rebuild later to show
			// the item.
			if (update) {
				subMenu.rebuild();
			}
			return result;
		}

		public virtual void removeAll() {
			subMenu.removeAll();
		}

		public virtual int getItemCount() {
			return subMenu.getItemCount();
		}

		public virtual void updateHiddenChecks() {
			subMenu.updateHiddenChecks();
		}

		public virtual VectorNS<ISubMenuItem> getItems() {
			return subMenu.getItems();
		}

		public virtual void rebuild() {
			subMenu.rebuild();				
		}
	}
}
}
