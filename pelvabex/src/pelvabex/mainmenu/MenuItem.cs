namespace pelvabex.mainmenu
{
	/// <summary>
	/// The state flags of a menu bar entry (MenuBarItem.mFlags) as the menu bar reads them. An
	/// entry is shown and can be chosen while it is active; its submenu shows while it is opened
	/// (SHOW_SUBMENU) or whenever the entry is current (ALWAYS_SHOW_SUBMENU, the submenus of the
	/// owner-drawn main menu).
	/// </summary>
	public class MenuItem : java.lang.ObjectJava
	{
		public const int MENU_ITEM_ENABLED = MenuBarItem.MENU_STATE_ACTIVE;
		public const int MENU_ITEM_VISIBLE = MenuBarItem.MENU_STATE_ACTIVE;
		public const int SHOW_SUBMENU = MenuBarItem.MENU_STATE_ACTIVE_SUPMENU;
		public const int ALWAYS_SHOW_SUBMENU = MenuBarItem.MENU_STATE_AUTO_SUPMENU_INVOKE;
	}
}
