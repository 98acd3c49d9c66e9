/*
 * Holds one menu entry's text, icon, description and callback, plus an optional hidden check, help
 * info, tag and app command. Setters return the instance so calls can be chained. Picking the item
 * as a submenu row, calling execute or running its MenuAppCommand each call
 * callback.onMenuItemSelected with the item itself. requestUpdateHiddenState lets a submenu
 * refresh the item's visibility from its hidden check.
 */
using System;
using shared.valderen.appcmd;
using shared.valderen.util;
using ObjectJava = java.lang.ObjectJava;
using AppCommand = pelvabex.apps.common.AppCommand;

namespace shared.valderen.mainmenu {

/**
	 * Definition object for one menu item.
	 * When selected, a menu item call back is triggered.
	 */
public class MenuItemDef : ObjectJava {
	public String text;
	public String icon;
	public String description;
	public IMenuCallback callback;
	public IAppCommand mAppCommand;
	public IHiddenChecker mHiddenCheck;
	/// <summary>
	/// SubMenuCrossPlatform stores the Command made for this item here, so the tag must be a
	/// Command or null when the item is used as an extra row command.
	/// </summary>
	public Object mTag;
	public HelpInfo mHelpInfo;
	public AppCommandVisibility mHotDefaultVisibility;
	private void initMembers() {
		// The visibility handed to the MenuAppCommand stays Hidden unless setHotDefaultVisibility
		// is called before getAppCommand first builds the command.
		mHotDefaultVisibility = AppCommandVisibility.Hidden;
	}

		public MenuItemDef(String text, String icon, IMenuCallback callback) {
			initMembers();
			this.text = text;
			this.icon = icon;
			this.callback = callback;
		}

		public MenuItemDef(String text, String icon)
			: this(text, icon, null)
		{
		}
		
		/// <summary>
		/// Takes name, icon name and info text from the help entry, and keeps the entry for
		/// getHelpInfo.
		/// </summary>
		public MenuItemDef(HelpInfo help, IMenuCallback cb)
			: this(help.getName(), help.getIconName(), cb)
		{
			setDescription(help.getInfo());
			mHelpInfo = help;
		}

		public virtual MenuItemDef setHiddenCheck(IHiddenChecker check) {
			mHiddenCheck = check;
			return this;
		}

		public virtual String getText() {
			return text;
		}

		public virtual String getIcon() {
			return icon;
		}

		public virtual IMenuCallback getCallback() {
			return callback;
		}
		
		public virtual MenuItemDef setCallback(IMenuCallback cb) {
			callback = cb;
			return this;
		}
		
		public virtual MenuItemDef setHotDefaultVisibility(AppCommandVisibility defaultVisibility) {
			mHotDefaultVisibility = defaultVisibility;
			return this;
		}
		
		/// <summary>
		/// Builds the command once, on the first call with non-null help; later calls return that
		/// command and ignore their argument. Until then, a null argument returns null.
		/// </summary>
		public virtual IAppCommand getAppCommand(HelpInfo helpinfo) {
			if (mAppCommand == null && helpinfo != null) {
				mAppCommand = new MenuAppCommand(helpinfo, mHotDefaultVisibility, this);
			}
			return mAppCommand;
		}
		
		/// <summary>
		/// Runs the item as picking it in a menu does: the callback gets the item itself, whatever
		/// screen (context) it was picked on.
		/// </summary>
		public virtual void execute(Object context) {
			if (callback != null) {
				callback.onMenuItemSelected(this);
			}
		}

		public virtual IHiddenChecker getHiddenCheck() {
			return mHiddenCheck;
		}

		public virtual String getDescription() {
			return description;

		}

		public virtual MenuItemDef setDescription(String description) {
			this.description = description;
			return this;
		}
		
		/// <summary>
		/// Returns true only when the checker's answer differs from the item's current hidden flag,
		/// which tells the caller that a rebuild is needed. Example: the item is shown and the
		/// checker says hidden, so the flag becomes true and true is returned; asked again, it
		/// returns false. If the checker throws, the error is logged, the flag is left unchanged
		/// and false is returned.
		/// </summary>
		public virtual bool requestUpdateHiddenState(ISubMenuItem subMenuItem) {
			if (getHiddenCheck() != null) {
				try {
					bool currentState = getHiddenCheck().isHidden();
					bool result = currentState != subMenuItem.isHidden();
					subMenuItem.setHidden(currentState);
					return result;
				}
				catch (Exception e) {
					Log.logErrorNoUi("Hidden check for item \"" + this + "\" failed!", e);
				}
			}
			return false;
		}

		public override String ToString() {
			return "MenuItemDef(" + getText() + ")";
		}
		
		public virtual MenuItemDef setTag(Object tag) {
			mTag = tag;
			return this;
		}
		
		public virtual Object getTag() {
			return mTag;
		}
		
		public virtual HelpInfo getHelpInfo() {
			return mHelpInfo;
		}

		public class MenuAppCommand : pelvabex.apps.common.AppCommand {
			private MenuItemDef item;

			public MenuAppCommand(HelpInfo helpInfo, AppCommandVisibility visibility, MenuItemDef item)
				: base(helpInfo, visibility)
			{
				this.item = item;
			}

			/// <summary>
			/// Ignores both arguments and always returns null after running the item's callback, if
			/// there is one.
			/// </summary>
			public override Object execute(AppCommandExecutionContext context, IAppCommand cmd) {
				if (item.getCallback() != null) {
					item.getCallback().onMenuItemSelected(item);
				}
				return null;
			}
		}
	}
}
