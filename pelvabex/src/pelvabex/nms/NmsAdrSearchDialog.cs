using javax.microedition.lcdui;
using java.util;
using shared.valderen.lang;
using pelvabex.gui;

namespace pelvabex.nms
{
	/// <summary>
	/// Picks recipients from the contacts' addresses (NMS.loadPIMAdrList): the list shows the
	/// addresses whose name or address contains the search text. Select or Back closes it through
	/// the caller's Viewable, whose owner is this dialog; getSelectedAdr then gives the ticked
	/// addresses (none after Back).
	/// </summary>
	public class NmsAdrSearchDialog : FormLegacy, CommandListener, ItemStateListener
	{
		public static Command mSelectCommand = new Command(StringTable.mSelect, Command.OK, 1);

		public Viewable mViewable;
		public TextField mSearchField;
		public ChoiceGroup mList;
		public Vector<object> mAdrList;
		public Vector<object> mShown;
		public Vector<object> mSelected;

		public static NmsAdrSearchDialog create(Viewable viewable)
		{
			NmsAdrSearchDialog dlg = new NmsAdrSearchDialog(viewable);
			viewable.setOwner(dlg);
			return dlg;
		}

		internal NmsAdrSearchDialog(Viewable viewable) : base(StringTable.mNmsDlg_Addresses)
		{
			mViewable = viewable;
			mAdrList = NMS.hasPIMList() ? NMS.mPimAdrList : NMS.loadPIMAdrList();
			if (mAdrList == null)
				mAdrList = new Vector<object>();
			mSearchField = new TextField(StringTable.mNmsAdrSearchDlg_Address, "", 32, TextField.ANY);
			mList = new ChoiceGroup(StringTable.mNmsAdrSearchDlg_List, Choice.MULTIPLE);
			append(mSearchField);
			append(mList);
			addCommand(mSelectCommand);
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
			setItemStateListener(this);
			filter();
		}

		/// <summary>
		/// Shows the addresses matching the search text, case-insensitively.
		/// </summary>
		public virtual void filter()
		{
			string text = mSearchField.getString();
			text = text == null ? "" : text.Trim().ToLower();
			mShown = new Vector<object>();
			mList.deleteAll();
			for (int i = 0; i < mAdrList.size(); i++)
			{
				NMS.Adr adr = (NMS.Adr) mAdrList.elementAt(i);
				string name = adr.mName == null ? "" : adr.mName.ToLower();
				string address = adr.mAdr == null ? "" : adr.mAdr.ToLower();
				if (text.Length == 0 || name.IndexOf(text) != -1 || address.IndexOf(text) != -1)
				{
					mShown.addElement(adr);
					mList.append(adr.ToString(), null);
				}
			}
		}

		public virtual void itemStateChanged(Item item)
		{
			if (item == mSearchField)
				filter();
		}

		public virtual void showDisplayable()
		{
			GuiMaster.getDefaultDisplay().setCurrent(this);
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			mSelected = null;
			if (c == mSelectCommand)
			{
				mSelected = new Vector<object>();
				for (int i = 0; i < mShown.size(); i++)
				{
					if (mList.isSelected(i))
						mSelected.addElement(mShown.elementAt(i));
				}
			}
			mViewable.hide();
		}

		/// <summary>
		/// The addresses ticked when Select was chosen; null after Back.
		/// </summary>
		public virtual Vector<object> getSelectedAdr()
		{
			return mSelected;
		}
	}
}
