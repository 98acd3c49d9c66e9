/*
 * Shows one shared form for writing an NMS message and either sending it at once or saving it as
 * an entry or template. create resets the shared instance and setNMS loads an existing NMS into
 * it. init rebuilds the visible items from three things: whether the coordinate is valid, the type
 * selected in mResponsable, and the emergency checkbox. Listeners keep the mType bit flags in step
 * with the user's choices, and results from the address search come back through MyViewable.hide
 * into mAdrList and mAdrs. Sending and saving run as UITasks through Executor: init does the work
 * and show returns to mPreView.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.services;
using shared.valderen.util;
using platform.services;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.location;
using java.util;
using java.lang;

namespace pelvabex.nms {

/** This class show a form with input mask for sending a nms command a other person.
 * Destination can be a mobile number, mail or web url.
 * This class implement also user interface logic.
 */
 public class NmsSendDialog : FormLegacy , CommandListener {
	
	/// <summary>
	/// Appended only when mPoint is valid; clicking it opens the management dialog so a template
	/// can be picked for the current point.
	/// </summary>
	public SimpleLink mUseTemplate;
	public StringItem mCoordinateField;
	public TextField mAddressFieldTel, mAddressFieldUrl, mMessageField;
	/// <summary>
	/// Three editable answer texts; in send mode mChoiceText shows the same texts as checkable
	/// entries, index for index.
	/// </summary>
	public TextField[] mChoiceTextField;
	/// <summary>
	/// mResponsable index 0 means text, 1 means HTTP and 2 means SMS, as MyItemStateListener maps
	/// them; mAdrs lists the names when more than one address is chosen.
	/// </summary>
	public ChoiceGroup mChoiceText, mResponsable, mEmergency, mAdrs;
	/// <summary>
	/// The constructor starts this at an invalid coordinate, create may set it to null, and init
	/// treats null or invalid as save mode rather than send mode.
	/// </summary>
	public Coordinate mPoint;
	/// <summary>
	/// Set by showProgress while a send runs; commandAction ignores every non-Back command while it
	/// is set, and MyUITask.show clears it.
	/// </summary>
	public bool lockUI;
	
	private void initMembers() {
		lockUI = false;
	}
	
	/// <summary>
	/// Single shared instance; create only builds a new one when this is null, which initStatic
	/// makes it.
	/// </summary>
	public static NmsSendDialog This;
	/// <summary>
	/// Bit flags from NMS (TXT, HTTP, SMS, TEMPLATE); send and save copy them into the NMS objects
	/// they build.
	/// </summary>
	public int mType;
	public Viewable mPreView;
	/// <summary>
	/// NMS.Adr entries at the same indexes as the items in mAdrs; more than one entry switches the
	/// form to multi-address mode.
	/// </summary>
	public Vector<object> mAdrList;
	/// <summary>
	/// Entry being edited; the save task updates it instead of creating a new NMS, and it is null
	/// when sending from a template.
	/// </summary>
	public NMS mNms;
	
	//menu commands
	public static Command mSendCommand = new Command(StringTable.mSend, Command.OK, 1),
	mExitCommand = new Command(StringTable.mBack, Command.BACK, 2),
	mSaveCommand = new Command(StringTable.mSave, Command.ITEM, 4),
	mTemplateCommand = new Command(StringTable.mNmsSendDlg_Template, Command.ITEM, 5),
	mSearchAddressCommand = new ItemButtonCommand(StringTable.mNmsDlg_Addresses, Command.ITEM, 3);
	
	/// <summary>
	/// Only created when NMS.isUsedPIM() is true, so otherwise mAdrs gets a null listener.
	/// </summary>
	public ItemCommandListener mSearchListener;
	
	public static void initStatic(){
		This = null;
	}
	
	public static NmsSendDialog create(Viewable prev){
		return create(prev, null);
	}
	
	/// <summary>
	/// Resets every field of the shared instance before reuse. With point null, mType becomes
	/// TXT|TEMPLATE and the coordinate line shows the template text; with a point, mType is TXT and
	/// the coordinate is formatted. init then lays the form out.
	/// </summary>
	public static NmsSendDialog create(Viewable prev, Coordinate point){
		if(This == null) {
			This = new NmsSendDialog();
		}
        
		This.mPreView = prev;
		This.mNms = null;
		This.mPoint = point;
		if(point == null) {
			This.mType = NMS.TYPE_TXT | NMS.TYPE_TEMPLATE;
			This.mCoordinateField.setText(StringTable.mNmsSendDlg_Vorlage);
		} else {
			This.mType = NMS.TYPE_TXT;
			This.setLocation(point);
		}
		This.setTitle(StringTable.mNmsSendDlg_Title);
		// Type index 0 (text) is selected and the emergency box unchecked.
		This.mResponsable.setSelectedIndex(0, true);
		This.mEmergency.setSelectedIndex(0, false);
        
		// mChoiceTextField has three fields, matching the three entries built for mChoiceText.
		for(int a=0;a < This.mChoiceTextField.Length; a++) {
			This.mChoiceText.setSelectedIndex(a, false);
			This.mChoiceTextField[a].setString("");
		}
		This.mAddressFieldTel.setString("");
		This.mAddressFieldUrl.setString("");
		This.mMessageField.setString("");
		This.mAdrs.deleteAll();
		// Clearing the list makes init show a single address field again.
		This.mAdrList = null;
		
		This.init();
		return This;
	}

	/// <summary>
	/// Items are built once here and kept by the shared instance across create calls.
	/// </summary>
	internal NmsSendDialog():base(StringTable.mNmsSendDlg_Title){
			initMembers();
			mCoordinateField = new StringItem(StringTable.mNmsSendDlg_Coord, "");
			mAddressFieldUrl = new TextField(StringTable.mNmsSendDlg_Address, "", 48
			,TextField.URL);
			// The dialog is passed twice, once as the form to return to and once as the owner
			// whose mPoint is handed to the management dialog.
			mUseTemplate = new MySimpleLink(StringTable.mNmsSendDlg_Template, this, this);
			
			// The address search command is attached to the phone field only when PIM use is
			// enabled.
			if(NMS.isUsedPIM()) {
				mAddressFieldTel = new TextField(StringTable.mNmsSendDlg_No, "", 16
				,TextField.PHONENUMBER);
				mAddressFieldTel.addCommand(mSearchAddressCommand);
				mSearchListener = new MyItemCommandListener(this);
				mAddressFieldTel.setItemCommandListener(mSearchListener);
			} else 
				mAddressFieldTel = new TextField(StringTable.mNmsSendDlg_No,
			                                                 "", 16, TextField.PHONENUMBER);
			mMessageField = new TextField(StringTable.mNmsSendDlg_Message, "", 120, TextField.ANY);
			mResponsable = new ChoiceGroup(StringTable.mNmsAdrDlg_Type, 4, NMS.NMS_TYPES, null);
			mEmergency = new ChoiceGroup(null, 3
			,new string[] {StringTable.mNmsSendDlg_HelpCallCheck}, null);
			mAdrs = new ChoiceGroup(null, 3);
			mAdrs.addCommand(mSearchAddressCommand);
			mAdrs.setItemCommandListener(mSearchListener);
			// Labels read "1.", "2.", "3." followed by the template text.
			mChoiceTextField = new TextField[3];
			for(int a=0;a < mChoiceTextField.Length; a++) {
				mChoiceTextField[a] = new TextField( (a + 1) + "." + StringTable.mNmsSendDlg_TxtTemplate
																				, "", 32, TextField.ANY);
			}
			// Entries start empty; setNMS fills their labels from a template's choices.
			mChoiceText = new ChoiceGroup(StringTable.mNmsSendDlg_TxtTemplate, 3, new string[] {"", "", ""}, null);
			setItemStateListener(new MyItemStateListener(this));
			addCommand(mExitCommand);
			addCommand(mSaveCommand);
			setCommandListener(this);
            mPoint = new Coordinate(0, 0, -1);
	}
	
	
	/// <summary>
	/// Without a valid point (editing) all three field texts are returned. With one, only checked
	/// entries are returned and the rest stay null, e.g. entries 0 and 2 checked gives [t0, null,
	/// t2].
	/// </summary>
	public virtual string[] getChoice() {
		string[] requests = new string[mChoiceTextField.Length];
        if (mPoint == null || !mPoint.isValid())
            for (int a = 0; a < mChoiceTextField.Length; a++)
                requests[a] = mChoiceTextField[a].getString();
        else
		for(int a=0; a < mChoiceTextField.Length;a++) {
			if(mChoiceText.isSelected(a)) requests[a] = mChoiceTextField[a].getString();
		}
		return requests;
	}
	
	/// <summary>
	/// A null point is replaced by the invalid coordinate, so mPoint is not null after this call.
	/// </summary>
	public virtual void setLocation(Coordinate point) {
        if (point == null)
            point = new Coordinate(0, 0, -1);
        this.mCoordinateField.setText(CoordinateUtil.ToString(1, point));
        this.mPoint = point;
	}
	
	/// <summary>
	/// A template with no point stays in template mode. A template with a point loses its TEMPLATE
	/// bit, keeps the current location and drops mNms, so a save would create a new entry. Any
	/// other entry uses its own location.
	/// </summary>
	public virtual void setNMS(NMS nms) {
		this.mNms = nms;
		this.mAdrs.deleteAll();
		if(nms.isTemplate()) {
			if(this.mPoint == null) {
				mCoordinateField.setText(StringTable.mNmsSendDlg_Vorlage);
				this.mType = nms.getType();
			} else {
				this.mType = nms.getType();
				this.mType &= ~NMS.TYPE_TEMPLATE;
				this.setLocation(mPoint);
				this.mNms = null;
			}
		} else {
			this.mType = nms.getType();
			this.setLocation(nms.getLocation());
		}
		mMessageField.setString(nms.getMessage());
		// SMS is tested before TXT because MyItemStateListener sets TXT together with SMS.
		if(nms.isSMS()) {
			mResponsable.setSelectedIndex(2, true);
		} else if(nms.isTXT()) {
			mResponsable.setSelectedIndex(0, true);
		} else if(nms.isHTTP()) {
			mResponsable.setSelectedIndex(1, true);
		}
		if(nms.isHTTP()) {
			mAddressFieldUrl.setString(nms.getAddress());
		} else {
			string adrString = nms.getAddress();
			string nameString = nms.getName();
			// Addresses and names are comma-separated and paired by position, e.g. "+491,0172"
			// with "A,B" gives two entries with numbers "00491" and "0172", both selected. When
			// there is one address, or the counts differ, only the first address goes into the
			// phone field.
			string[] adr = StringEx.split(adrString, ",");
			string[]  name = StringEx.split(nameString, ",");
			if(adr.Length > 1 && adr.Length == name.Length) {
				this.mAdrList = new Vector<object>();
				for (int a = 0; a < adr.Length; a++) {
                    var adrElem = new NMS.Adr(name[a], this.toNummber(adr[a]));
					mAdrList.add(adrElem);
                    this.mAdrs.append(adrElem.mName, null);
					mAdrs.setSelectedIndex(a, true);
				}
			} else {
				mAddressFieldTel.setString(toNummber(adr[0]));
			}
		}
		//title
		if(nms.mName != null) {
			setTitle("NMS (" + nms.mName + ")");
		} else {
			setTitle(StringTable.mNmsSendDlg_Title);
		}
		
		// only set these vars if we are edit a template
		// if we send a nms msg do NOT reset these vars
		if(nms.isEmergency() && nms.isTemplate()) {
			// Stored answers become both the checkable labels and the editable texts; with none
			// stored, all three are cleared and unchecked.
			if(nms.mChoice != null) {
				string[] choice = nms.mChoice;
				for(int a=0;a < choice.Length; a++) {
					mChoiceText.set(a, choice[a], null);
					if(a < mChoiceTextField.Length) {
						mChoiceTextField[a].setString(choice[a]);
					}
				}
			} else {
				for(int a=0;a < This.mChoiceTextField.Length; a++) {
					mChoiceText.setSelectedIndex(a, false);
					mChoiceTextField[a].setString("");
				}
			}
			mEmergency.setSelectedIndex(0, true);
		} else
			mEmergency.setSelectedIndex(0, false);
		showDisplayable();
	}
	
	/// <summary>
	/// Drops '-' and turns each '+' into "00", e.g. "+49-171" becomes "0049171".
	/// </summary>
	public virtual string toNummber(string adr) {
		StringBuffer sb = new StringBuffer();
		for(int a=0;a < StringEx.Length(adr); a++) {
			char c = StringEx.charAt(adr, a);
			if(c == '+') {
				sb.append("00");
			} else if(c != '-') {
				sb.append(c);
			}
		}
		return sb.ToString();
	}
	
	/// <summary>
	/// Back, or a missing management dialog, hides the previous view at once; every other command
	/// is ignored while a send is running.
	/// </summary>
	public virtual void commandAction(Command c, Displayable d) {
		NmsManagementDialog nmd = NmsManagementDialog.getInstance();
		if(nmd == null ||c.getCommandType() == Command.BACK ) {
			mPreView.hide();
			if(nmd == null) AlertBox.showInfo(StringTable.mNmsDlg_Title, StringTable.mNmsNotAvailable);
			return;
		} else if(lockUI)
			return;

		// When the NMS service is missing or inactive, installation is attempted and nothing is
		// sent.
		if(c == mSendCommand) {
			INmsService nmsService = ServiceManager.me().getNmsService();
			if (nmsService == null || !nmsService.isActive())
			{
				if (nmsService != null)
					nmsService.tryToInstall();
				return;
			}
			// The form is replaced by a waiting message and locked before the task starts.
			showProgress();
			nmd.setLocation(null);
			string message = mMessageField.getString();
			string[] requests = getChoice();
			if(message == null) return;
			StringBuffer sb = new StringBuffer(StringEx.trim(message));
			// When emergency is checked, non-empty answers are appended in parentheses, e.g.
			// "Help" with ["yes", null, "no"] becomes "Help(yes,no)" once the last comma is
			// replaced by ')'.
			if(message != null && requests != null && mEmergency.isSelected(0) && requests.Length != 0) {
				sb.append('(');
				for (int i = 0; i < requests.Length; i++) {
					if (requests[i] != null && StringEx.Length(requests[i]) > 0) {
						sb.append(requests[i]);
						sb.append(',');
					}
				}
				sb.setCharAt(sb.Length() - 1, ')');
			}
			// The finished text is fixed here and sent by MyUITask on the executor.
			Executor.exec(new MyUITask(sb.ToString(), this));
		} else if(c == mSaveCommand) {
			nmd.setLocation(null);
			// Saving reads the fields inside AnonymousUITask.init.
			Executor.exec(new AnonymousUITask(this));
		} else if(c != mTemplateCommand) {
			mPreView.hide();
		}
	}

/// <summary>
/// Leaves lockUI set; only MyUITask.show releases it.
/// </summary>
public virtual void showProgress() {
	deleteAll();
	append(Icons.getDialogIcon("hourglass.svg"));
	append(StringTable.mWaiting);
	GuiMaster.getDefaultDisplay().setCurrent(this);
	lockUI = true;
}

/// <summary>
/// Builds the form in this order: template link (valid point only), message, address item, type
/// group, answer items, coordinate. The address item is the name list when several addresses are
/// chosen, the URL field for type index 1, and the phone field otherwise.
/// </summary>
public virtual void init() {
	deleteAll();
	bool pointIsValid = (mPoint != null && mPoint.isValid());
	if (pointIsValid)
		append(this.mUseTemplate);
    append(mMessageField);
    if(mAdrList != null && mAdrList.size() > 1) {
        append(mAdrs);
    } else if(mResponsable.isSelected(1)) { //http
        mAddressFieldUrl.setLabel(StringTable.mNmsSendDlg_Address);
        append(mAddressFieldUrl);
    } else { //email/sms
        mAddressFieldTel.setLabel(StringTable.mNmsSendDlg_No);
        append(mAddressFieldTel);
    }
	this.append(mResponsable);
    bool isEmergency = mEmergency.isSelected(0); //state before append the mask
    // Send mode shows the checkable answers only when emergency is set and offers Send; save mode
    // shows the emergency box with editable answers and offers Save.
    if (pointIsValid) {
        if (isEmergency)
            this.append(mChoiceText);
		// Commands are swapped so that only one of Send or Save is offered.
		removeCommand(mSaveCommand);
		addCommand(mSendCommand);
    } else {
        append(mEmergency);
		if(isEmergency) {
            for (int a = 0; a < mChoiceTextField.Length; a++)
                append(mChoiceTextField[a]);
        }
		removeCommand(mSendCommand);
		addCommand(mSaveCommand);
    }
    append(mCoordinateField);
}

/// <summary>
/// init alone only rebuilds the items; this also makes the form the current screen.
/// </summary>
public virtual void showDisplayable() {
	init();
	GuiMaster.getDefaultDisplay().setCurrent(this);
}

/// <summary>
/// Opens the management dialog in template mode with the owner's point; a missing dialog shows an
/// info box instead.
/// </summary>
public class MySimpleLink : SimpleLink {
	private NmsSendDialog sendDialog;
	private NmsSendDialog owner;

	public MySimpleLink(string label, NmsSendDialog sendDialog, NmsSendDialog owner) : base(label)
	{
		this.sendDialog = sendDialog;
		this.owner = owner;
	}

	public override void onClick() {
		NmsManagementDialog nmd = NmsManagementDialog.getInstance();
		if(nmd == null) {
			AlertBox.showInfo(StringTable.mNmsDlg_Title, StringTable.mNmsNotAvailable);
			return;
		}
		nmd.setLocation(owner.mPoint);
		nmd.show(NMS.TYPE_TEMPLATE, true, sendDialog);
	}
}
/// <summary>
/// Opens the address search dialog with a MyViewable that returns the selection; exceptions are
/// only logged, never shown.
/// </summary>
public class MyItemCommandListener : ItemCommandListener {
    private NmsSendDialog owner;

    public MyItemCommandListener(NmsSendDialog owner)
    {
        this.owner = owner;
    }

    public virtual void commandAction(Command A, Item B){
        try{
            NmsAdrSearchDialog.create(
            new MyViewable(owner)).showDisplayable();
        } catch(System.Exception e) {
            Log.logErrorNoUi("can't cerate NmsAdrSearchDialog",e);
        }
    }

    /// <summary>
    /// hide runs when the search dialog closes; getOwner must be that NmsAdrSearchDialog for the
    /// cast to succeed.
    /// </summary>
    public class MyViewable : Viewable {
		private NmsSendDialog owner;

		public MyViewable(NmsSendDialog owner)
		{
			this.owner = owner;
		}

		public override void hide() {
            NmsAdrSearchDialog dlg = (NmsAdrSearchDialog) getOwner();
            owner.mAdrList = dlg.getSelectedAdr();
			if(owner.mAdrList != null) {
				// One address: a URL selects HTTP and fills the URL field; any other address
				// selects text and turns a leading '+' into "00", e.g. "+4917" becomes "004917".
				// Several addresses refill mAdrs, all selected.
				if(owner.mAdrList.size() == 1) {
					NMS.Adr adr = (NMS.Adr) owner.mAdrList.elementAt(0);
					if(adr.isUrl()) {
						owner.mResponsable.setSelectedIndex(1, true);
						owner.mAddressFieldUrl.setString(adr.mAdr);
						owner.mType &= ~NMS.TYPE_TXT;
						owner.mType |= NMS.TYPE_HTTP;
					} else {
						owner.mResponsable.setSelectedIndex(0, true);
						if(adr.mAdr.StartsWith("+")) {
							owner.mAddressFieldTel.setString("00" + adr.mAdr.Substring(1));
						} else {
							owner.mAddressFieldTel.setString(adr.mAdr);
						}
						owner.mType &= ~NMS.TYPE_HTTP;
						owner.mType |= NMS.TYPE_TXT;
					}
				} else if(owner.mAdrList.size() > 1) {
					owner.mAdrs.deleteAll();
					int adrCount = owner.mAdrList.size();
					for(int a=0;a < adrCount; a++) {
						NMS.Adr nmsAdr = (NMS.Adr) owner.mAdrList.elementAt(a);
						owner.mAdrs.append(nmsAdr.mName, null);
						owner.mAdrs.setSelectedIndex(a, true);
					}
				}
			}
			// Redisplays the shared instance, whose init picks the list or a single field by the
			// size of mAdrList.
			NmsSendDialog.This.showDisplayable();
		}
	}
	/// <summary>
	/// Handles the search result the same way as MyViewable.
	/// </summary>
	public class MyViewable2 : Viewable {
		private NmsSendDialog owner;

		public MyViewable2(NmsSendDialog owner)
		{
			this.owner = owner;
		}

		public override void hide() {
			NmsAdrSearchDialog dlg = (NmsAdrSearchDialog) getOwner();
			owner.mAdrList=dlg.getSelectedAdr();
			if(owner.mAdrList != null) {
				if (owner.mAdrList.size() == 1) {
					NMS.Adr adr = (NMS.Adr) owner.mAdrList.elementAt(0);
					if(adr.isUrl()) {
						owner.mResponsable.setSelectedIndex(1, true);
						owner.mAddressFieldUrl.setString(adr.mAdr);
						owner.mType &= ~NMS.TYPE_TXT;
						owner.mType |= NMS.TYPE_HTTP;
					} else {
						owner.mResponsable.setSelectedIndex(0, true);
						if(adr.mAdr.StartsWith("+")) {
							owner.mAddressFieldTel.setString("00" + adr.mAdr.Substring(1));
						} else {
							owner.mAddressFieldTel.setString(adr.mAdr);
						}
						owner.mType &= ~NMS.TYPE_HTTP;
						owner.mType |= NMS.TYPE_TXT;
					}
				} else if(owner.mAdrList.size() > 1) {
					owner.mAdrs.deleteAll();
					int adrSize = owner.mAdrList.size();
					for(int a=0;a < adrSize; a++) {
						NMS.Adr nmsAdr = (NMS.Adr) owner.mAdrList.elementAt(a);
						owner.mAdrs.append(nmsAdr.mName, null);
						owner.mAdrs.setSelectedIndex(a, true);
					}
				}
			}
			NmsSendDialog.This.showDisplayable();
		}
	}
}
/// <summary>
/// Changing the type group swaps the type bits, leaving TEMPLATE untouched. Toggling emergency
/// fills the message with the help-call text, or empties it.
/// </summary>
public class MyItemStateListener : ItemStateListener {
	private NmsSendDialog owner;

	public MyItemStateListener(NmsSendDialog owner)
	{
		this.owner = owner;
	}

	public virtual void itemStateChanged(Item i) {
		if(owner.mResponsable != null && owner.mResponsable == i) { //sms, txt or url
			switch(owner.mResponsable.getSelectedIndex()) {
			case 0:
				owner.mType &= ~(NMS.TYPE_HTTP | NMS.TYPE_SMS);
				owner.mType |=  NMS.TYPE_TXT;
				break;
			case 1:
				owner.mType &= ~(NMS.TYPE_TXT | NMS.TYPE_SMS);
				owner.mType |=  NMS.TYPE_HTTP;
				break;
			// SMS keeps the TXT bit as well, which is why setNMS checks isSMS before isTXT.
			case 2:
				owner.mType &= ~NMS.TYPE_HTTP;
				owner.mType |=  NMS.TYPE_SMS | NMS.TYPE_TXT;
				break;
			}
			// The type change only needs a relayout; the form is already current.
			owner.init();
		} else if(owner.mEmergency != null && owner.mEmergency == i) {
			if(owner.mEmergency.isSelected(0)) {
				owner.mMessageField.setString(StringTable.mNmsSendDlg_HelpCall);
			} else {
				owner.mMessageField.setString("");
			}
			owner.showDisplayable();
		}
	}
}
/// <summary>
/// Sends on the executor in init and reports in show; l holds the last send result and starts at 0.
/// </summary>
public class MyUITask : UITask {
	private string message;
	private NmsSendDialog owner;
	public int l;

	public MyUITask(string message, NmsSendDialog owner)
	{
		this.message = message;
		this.owner = owner;
		initMembers();
	}

	public MyUITask(bool s, string message, NmsSendDialog owner):base(s)
	{
		this.message = message;
		this.owner = owner;
		initMembers();
	}

	private void initMembers()
	{
		l = 0;
	}

	public override void init() {
		// Each checked address is sent as its own NMS; non-URL addresses switch HTTP to TXT and
		// URL addresses switch TXT to HTTP, leaving mType unchanged. The loop stops after the
		// first negative result.
		if(owner.mAdrList != null && owner.mAdrList.size() > 1) {
			int adrCount = owner.mAdrList.size();
			for(int a=0;a < adrCount && l >= 0;a++) {
				if(owner.mAdrs.isSelected(a)) {
					NMS.Adr nmsAdr = (NMS.Adr) owner.mAdrList.elementAt(a);
					if(nmsAdr.mAdr != null && StringEx.Length(nmsAdr.mAdr) > 0) {
						if(!nmsAdr.isUrl()) {
							NMS nms = new NMS(owner.mType, null, nmsAdr.mAdr , message, owner.mPoint);
							if(nms.isHTTP()) {
								nms.setHTTP(false);
								nms.setTXT(true);
							}
							l = nms.send();
						} else {
							NMS nms = new NMS(owner.mType, null, nmsAdr.mAdr , message, owner.mPoint);
							if(nms.isTXT()) {
								nms.setTXT(false);
								nms.setHTTP(true);
							}
							l = nms.send();
						}
					}
				}
			}
		} else {
			// With a single address, the trimmed URL field is used for HTTP and the phone field
			// for anything else.
			NMS nms = new NMS(owner.mType, null, null, message, owner.mPoint);
			if(nms.isHTTP()) {
				nms.setAddress(StringEx.trim(owner.mAddressFieldUrl.getString()));
			} else {
				nms.setAddress(StringEx.trim(owner.mAddressFieldTel.getString()));
			}
			l = nms.send();
		}
		
		Thread.sleep(100); //wait for question
	}

	/// <summary>
	/// Unlocks the UI. A negative result with no error rebuilds the form and shows an alert with l
	/// appended; success hides the dialog; an exception is printed, logged and also hides it.
	/// </summary>
	public override void show() {
		owner.lockUI = false;
		if(mErr == null) {
			if(l < 0) {
				NmsSendDialog.This.init();
				AlertBox.showInfo("NMS", StringTable.mNmsSendDlg_MsgToBig + l);
			} else {
				owner.mPreView.hide();
			}
		} else {
			ExceptionEx.printStackTrace(mErr);
			owner.mPreView.hide();
		    Log.logError(StringTable.mError_0079, mErr);
		}
		// Cleared when the dialog closes, so the next use starts with a single address.
		if(mErr != null || l >= 0) owner.mAdrList = null;
	}
}
/// <summary>
/// Saves the form as an NMS, reusing mNms when editing, and writes the current mType as a short.
/// </summary>
public class AnonymousUITask : UITask {
	private NmsSendDialog owner;

	public AnonymousUITask(NmsSendDialog owner)
	{
		this.owner = owner;
	}

	public AnonymousUITask(bool s, NmsSendDialog owner):base(s)
	{
		this.owner = owner;
	}

	public override void init() {
		NMS nms = owner.mNms != null ? owner.mNms : new NMS(owner.mType, null, null, null, owner.mPoint);
		//save
		nms.setType((short)owner.mType);
		if(nms.isHTTP()) {
			nms.setAddress(owner.mAddressFieldUrl.getString());
		} else {
			// Several addresses are joined with commas and no names, e.g. "0049" and "0172" become
			// "0049,0172".
			if(owner.mAdrList != null && owner.mAdrList.size() > 1) {
				int adrCount = owner.mAdrList.size();
				string s = "";
				for(int a=0;a < adrCount;a++) {
					NMS.Adr nmsAdr = (NMS.Adr) owner.mAdrList.elementAt(a);
					s += (a == adrCount - 1) ? nmsAdr.mAdr : nmsAdr.mAdr + ",";
				}
				nms.setAddress(s);
			} else {
				nms.setAddress(owner.mAddressFieldTel.getString());
			}
		}
		nms.setEmergency(owner.mEmergency.isSelected(0));
		StringBuffer sb = new StringBuffer(owner.mMessageField.getString());
		//add (yourResultHere)
		if(nms.isEmergency()) {
			string[] requests = owner.getChoice();
			// A template keeps the answers separately in mChoice; a plain entry gets them appended
			// in parentheses, as when sending.
			if(nms.isTemplate()) {
				nms.mChoice = requests;
			} else if(requests != null && requests.Length != 0) {
				sb.append('(');
				for (int i = 0; i < requests.Length; i++) {
					if (requests[i] != null && StringEx.Length(requests[i]) > 0) {
						sb.append(requests[i]);
						sb.append(',');
					}
				}
				sb.setCharAt(sb.Length() - 1, ')');
			}
		}
		nms.setMessage(sb.ToString());
		nms.save();
	}

	/// <summary>
	/// Closes the dialog and empties both the address list and its display items; a save error is
	/// only logged.
	/// </summary>
	public override void show() {
		owner.mPreView.hide();
		if(owner.mAdrList != null) owner.mAdrList.clear();
		if(mErr != null) Log.logError(StringTable.mError_0080,mErr);
		owner.mAdrs.deleteAll();
	}
}
}
}
