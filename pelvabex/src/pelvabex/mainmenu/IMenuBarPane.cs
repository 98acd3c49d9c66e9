namespace pelvabex.mainmenu
{
	/// <summary>
	/// The menu bar a drop-down list (ISubMenuList) belongs to.
	/// </summary>
	public interface IMenuBarPane
	{
		/// <summary>Top of the bar on the screen; a submenu opens above it.</summary>
		int getPositionY();

		void setEnabled(bool en);
	}
}
