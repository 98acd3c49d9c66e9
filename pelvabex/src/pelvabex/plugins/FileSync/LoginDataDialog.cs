/*
 * Form for entering login data: it is prefilled from the stored LoginData or left blank, save
 * writes through LoginData.save, and both save and back return to the screen that was current when
 * showDisplayable ran.
 */
using System;
using javax.microedition.lcdui;
using pelvabex.gui;
using shared.valderen.lang;

namespace pelvabex.plugins.FileSync
{
	public class LoginDataDialog : javax.microedition.lcdui.FormLegacy, javax.microedition.lcdui.CommandListener
	{
		public Displayable mPreviousDisplayable;

		public TextField mUsername, mPassword;

		public static Command CmdSave = new Command(StringTable.mSave, Command.OK, 2);

		public LoginDataDialog() : base("Anmeldung")
		{
			LoginData loginData = LoginData.load();
			if (loginData == null)
			{
				// Blank fallback so the text fields start with empty strings when nothing is
				// stored.
				loginData = new LoginData("", "");
			}

			addCommand(GuiMaster.BACK_CMD);
			addCommand(CmdSave);
			setCommandListener(this);

			// Both fields accept at most 50 characters, and the password field masks its input.
			mUsername = new TextField("Benutzername", loginData.getUsername(), 50, TextField.ANY);
			append(mUsername);
			mPassword = new TextField("Passwort", loginData.getPassword(), 50, TextField.PASSWORD);
			append(mPassword);
		}

		public virtual void showDisplayable()
		{
			// Remembered so that hideDisplayable can restore it.
			mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
			GuiMaster.getDefaultDisplay().setCurrent(this);
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			if (c == CmdSave)
			{
				try
				{
					// Values are stored as typed, empty ones included; isValid is not checked
					// here.
					LoginData loginDataN = new LoginData(mUsername.getString(), mPassword.getString());
					LoginData.save(loginDataN);
					hideDisplayable(loginDataN);
				}
				catch (Exception err)
				{
					// The dialog closes even when storing fails.
					shared.valderen.util.Log.logError("#Storing LoginData failed!", err);
					hideDisplayable(null);
				}
			}
			else
			{
				// BACK
				hideDisplayable(null);
			}
		}

		public virtual void hideDisplayable(LoginData loginData)
		{
			GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
		}
	}
}
