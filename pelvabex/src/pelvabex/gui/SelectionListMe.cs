/*
 * Shows a list of strings as a modal choice and returns the position of the chosen item in the
 * array given at construction. The constructors pass the title, items and icons to the base list,
 * can attach the select and cancel commands, and create a ModalDisplayableHelperMe that every show
 * and hide method delegates to. showModal takes the helper's result and, on a selection, maps the
 * displayed string back to its cached index. The static showSelectionList overloads build a list
 * and show it modally in one call.
 */
namespace pelvabex.gui
{
	
	using Display = javax.microedition.lcdui.Display;
	using Displayable = javax.microedition.lcdui.Displayable;
	using Image = javax.microedition.lcdui.Image;
	using ChoiceGroup = javax.microedition.lcdui.ChoiceGroup;
	using Command = javax.microedition.lcdui.Command;
	using Graphics = javax.microedition.lcdui.Graphics;
	using StringTable = shared.valderen.lang.StringTable;
	
	public class SelectionListMe:javax.microedition.lcdui.ListLegacy
	{
		public static new myCommandMe CMD_SELECT = new myCommandMe(StringTable.mSelect, Command.ITEM, 1, 4);
		public static new myCommandMe CMD_CANCEL = new myCommandMe(StringTable.mCancel, Command.CANCEL, 2, - 1);
		
		public System.String[] mItems;
		
		public ModalDisplayableHelperMe mModalHelper;


		private void  initMembers()
		{
			mItems = null;
			mModalHelper = null;
		}


		// INITIALIZATION

		public virtual   int convertCommand2Id(Command cmd)
		{
			// Reference comparison: only the base list's built-in select command maps to 4, the
			// code showModal treats as a selection; every other command gives -98.
			if ((System.Object) cmd == (System.Object) javax.microedition.lcdui.ListLegacy.SELECT_COMMAND)
				return 4;
			
			return ( - 98);
		}
		
		

		// METHODS

		public SelectionListMe(System.String titel, System.String[] items):this(titel, items, null)
		{}

		public SelectionListMe(System.String titel, System.String[] items, Image[] icons):this(titel, items, icons, true)
		{}

		public SelectionListMe(System.String titel, System.String[] items, Image[] icons, bool add_std_icons):base(titel, 1, items, icons)
		{
			initMembers();

			// Cached so showModal can map the displayed string back to its original position.
			mItems = items;

			if (add_std_icons == true)
			{
				setSelectCommand(CMD_SELECT);
				addCommand(CMD_CANCEL);
			}

			mModalHelper = new ModalDisplayableHelperMe(this, add_std_icons);
		}

		public virtual void  show(Displayable previous)
		{
			mModalHelper.show(previous);
		}

		public virtual void  showDisplayable()
		{
			mModalHelper.showDisplayable();
		}

		public virtual void  showDirect()
		{
			mModalHelper.showDirect();
		}

		public virtual void  hide()
		{
			mModalHelper.hide();
		}

		public virtual int showModal()
		{
			int ret = mModalHelper.showModal();

			// Any helper result other than 4, such as a cancel, is passed through unchanged.
			if (ret != 4)
				return ret;

			// ----------------------------------------------------------------------
			// return correct selected index, determined by comparison of cached item string and given items

			int index = getSelectedIndex();
			if (mItems != null)
			{
				System.String selected = getString(index);
				// If the displayed string differs from the cached item at that index, the first
				// equal cached string wins, so duplicates resolve to the lowest index; e.g. cached
				// {"a","b"} with "b" shown at index 0 returns 1.
				if 	(!selected.Equals(mItems[index]))
				{
					for (int i = 0; i < mItems.Length; i++)
					{
						if (selected.Equals(mItems[i]))
							return i;
					}
				}
				else
					return index;
			}
			// Reached when mItems is null or no cached item equals the selected string.
			return - 1;
			
			// ----------------------------------------------------------------------
		}

		public static int showSelectionList(System.String titel, System.String[] items)
		{
			SelectionListMe a_selection_list = new SelectionListMe(titel, items);
			int result = a_selection_list.showModal();
			return result;
		}

		public static int showSelectionList(System.String titel, System.String[] items, Image[] icons)
		{
			SelectionListMe a_selection_list = new SelectionListMe(titel, items, icons);
			int result = a_selection_list.showModal();
			return result;
		}
	}
}
