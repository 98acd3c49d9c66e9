/*
 * Prompts for one text value on a form that holds a text field, Back and OK commands, and an
 * optional extra button. The form registers itself as its command listener, so subclasses decide
 * in commandAction what Back and OK do. showDisplayable remembers the current screen and
 * hideDisplayable returns to it, so the two are meant to be called as a pair. The extra button
 * reaches the dialog through onButton, which does nothing unless overridden.
 */
using javax.microedition.lcdui;
using valderen.io;
using shared.valderen.io;
using shared.valderen.lang;
namespace pelvabex.gui
{
	public abstract class MyGetValueDialog : FormLegacy, CommandListener, ItemCommandListener
	{
		public static Command	CMD_BACK = GuiMaster.BACK_CMD;
		public static Command	CMD_OK = new Command( StringTable.mOk, Command.OK, 0 );
		public TextField		/*- valderen.ui*/ mTextField	/* withaccess */;
		
		public Displayable		/*- valderen.ui*/ previous;
		
		public abstract void commandAction( Command /*- valderen.ui*/ cmd, Displayable displayable );

		public class ExtraButtonItem:shared.valderen.microedition.lcdui.ButtonItem
{
	private MyGetValueDialog mOwner;
	/// <summary>
	/// Keeps the owning dialog so that any command on the button is forwarded to its onButton.
	/// </summary>
	public ExtraButtonItem (string p0, MyGetValueDialog owner):base(p0)
{

				mOwner = owner;			}
	public ExtraButtonItem (string p0, string p1, MyGetValueDialog owner):base(p0, p1)
{

				mOwner = owner;			}
	public override void commandAction (Command /* valderen.ui_microedition.ui.Command */ c, Item /* valderen.ui_microedition.ui.Item */ item) {
	mOwner.onButton();				} 
}
private void initMembers()
{
	mTextField = null; 
}

		public MyGetValueDialog( string titel, string label, string preset_txt, int max_len, int constraints ) : this( titel, label, preset_txt, null, max_len, constraints ) {}
		/// <summary>
		/// Items are appended in order, so the extra button sits below the text field; a null
		/// buttonTxt adds no button.
		/// </summary>
		public MyGetValueDialog( string titel, string label, string preset_txt, string buttonTxt, int max_len, int constraints ) : base( titel )
		{MyGetValueDialog This = this;
			initMembers();
			
			addCommand( CMD_BACK );
			addCommand( CMD_OK );
			
			mTextField = new TextField( label, preset_txt, max_len, constraints );
			append( mTextField );
			if ( null != buttonTxt )
			{
				append( new ExtraButtonItem( buttonTxt, This ) );
			}			
			setCommandListener( this );
		}
		
			/// <summary>
			/// Defaults to a 128-character limit, unrestricted input and no extra button; the
			/// two-argument form also starts with empty text.
			/// </summary>
			public MyGetValueDialog( string titel, string label, string preset_txt ) : this( titel, label, preset_txt, null, 128, TextField.ANY ) {}
			public MyGetValueDialog( string titel, string label ) : this( titel, label, "" ) {}
public virtual	void /*- valderen.dydw_ui*/ showDisplayable() { previous = GuiMaster.getDefaultDisplay().getCurrent(); GuiMaster.getDefaultDisplay().setCurrent(this); }
		
		public override void hideDisplayable()
		{
			// go back to the screen that was shown before this dialog
			if ( null != previous )
			{	GuiMaster.getDefaultDisplay().setCurrent( previous );	previous = null; }
			else
				base.hideDisplayable();
		}
		
/// <summary>
/// Reads the field's current contents on each call, so edits made after the dialog was shown are
/// included.
/// </summary>
public virtual	string /*- valderen.*/ getResult() { return mTextField.getString(); }
public virtual	void /*- valderen.dydw_ui*/ fetchResult() {}
public virtual	void commandAction( Command c, Item item ) { onButton(); }
public virtual	void onButton() {}
	}
}
