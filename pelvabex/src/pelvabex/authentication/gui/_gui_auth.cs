/*
 * Shows a popup form where the user enters an account password and signs in. It also defines the
 * JSON-stored account settings it edits. fillView rebuilds every item, and the show-password
 * checkbox calls it again to switch the text field between hidden and plain input while keeping
 * the typed text. The sign-in button writes the entered password into the settings through
 * applyPassword and passes them to the abstract signIn. AccountSettings is saved and restored
 * through a shared JsonSerializer that includes private fields, and an empty stored value yields
 * default settings.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.web;
using shared.valderen.lang;
using shared.valderen.util;
using Textfield = javax.microedition.lcdui.TextField;

namespace pelvabex.authentication.gui
{
    public abstract class PasswordView : javax.microedition.lcdui.Form, CommandListener
    {
        public IAccountManager accountManager;
        public Textfield mPassword;


        public Command CmdSave = new Command(shared.valderen.lang.StringTable.mSave, Command.OK, 2);
        public ItemButtonCommand CmdInsertEmail = new ItemButtonCommand("+", Command.ITEM, 99);

        /// <summary>
        /// The first fillView call runs while mPassword is still null, so the field starts empty.
        /// </summary>
        public PasswordView(IAccountManager accountManager, pelvabex.authentication.dto.AccountSettings settings)
            : base(shared.valderen.lang.StringTable.mUserAccount, shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup)
        {
            this.accountManager = accountManager;
            this.addCommand(pelvabex.gui.GuiMaster.BACK_CMD);
            this.setCommandListener(this);
            fillView(accountManager, settings, false);
        }


        public abstract void signIn(pelvabex.authentication.dto.AccountSettings settings);

        /// <summary>
        /// Every call clears the form and creates new items, so earlier item references such as the
        /// old checkbox stop being shown.
        /// </summary>
        public virtual void fillView(IAccountManager accountManager, pelvabex.authentication.dto.AccountSettings settings, bool showPassword)
        {

            // The current text is read before deleteAll so that toggling visibility does not lose
            // what the user typed.
            String txt = mPassword != null ? mPassword.getString() : "";
            this.deleteAll();

            this.append(pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.ListsStyleNoBox, shared.valderen.util.IconState.DefaultInverse, "user.svg"));

            // The field holds at most 50 characters; ANY shows the text and PASSWORD masks it.
            this.append((mPassword = new Textfield(StringTable.mUserPassword, txt, 50, showPassword ? Textfield.ANY : Textfield.PASSWORD)));
            // The checkbox is given the current visibility both as its initial selection and as
            // the state it compares against.
            this.append(new ShowPasswordCheckBox(StringTable.mUserShowPassword, showPassword, accountManager, settings, showPassword, this));
            this.append(new SignInButton(StringTable.mUserSignIn, settings, this));
            this.append(new ForgotPasswordLink(StringTable.mUserForgotPassword, accountManager, settings));
        }

        /// <summary>
        /// Every command, including the back command added in the constructor, just hides the
        /// popup.
        /// </summary>
        public virtual void commandAction(Command c, Displayable d)
        {
            this.hideDisplayable();
        }

        public virtual Item createChangePasswordItem(pelvabex.authentication.dto.AccountSettings settings)
        {

            return new ChangePasswordLink(StringTable.mUserChangePassword, settings, this);
        }



        /// <summary>
        /// Replaces any stored credentials with the current email and the typed password, and
        /// returns the same settings object.
        /// </summary>
        public virtual pelvabex.authentication.dto.AccountSettings applyPassword(pelvabex.authentication.dto.AccountSettings settings)
        {
            settings.setCredentials(new UserCredentials(settings.getEmail(), this.mPassword.getString()));
            return settings;
        }

        public class ShowPasswordCheckBox : CheckBoxItem
        {
            private IAccountManager accountManager;
            private pelvabex.authentication.dto.AccountSettings settings;
            private bool showPassword;
            private PasswordView view;

            public ShowPasswordCheckBox(String label, bool selected, IAccountManager accountManager, pelvabex.authentication.dto.AccountSettings settings, bool showPassword, PasswordView view)
                : base(label, selected)
            {
                this.accountManager = accountManager;
                this.settings = settings;
                this.showPassword = showPassword;
                this.view = view;
            }

            public override void onSelectedChanged(bool selected)
            {
                // The form is rebuilt only when the new selection differs from the state this
                // checkbox was created with.
                if (Boolean.Equals(showPassword, selected) == false)
                {
                    view.fillView(accountManager, settings, selected);
                }
            }
        }

        public class SignInButton : SimpleButton
        {
            private pelvabex.authentication.dto.AccountSettings settings;
            private PasswordView view;

            public SignInButton(String label, pelvabex.authentication.dto.AccountSettings settings, PasswordView view)
                : base(label)
            {
                this.settings = settings;
                this.view = view;
            }

            public override void onClick()
            {
                // An empty password is reported through the log and the popup stays open.
                if (StringHelper.isNullOrEmpty(view.mPassword.getString()))
                {
                    Log.logError(StringTable.mUserPasswordMissing);
                    return;
                }

                // The popup is hidden before signIn runs, and applyPassword runs first so signIn
                // receives the updated credentials.
                view.hideDisplayable();
                view.signIn(view.applyPassword(settings));
            }
        }

        public class ForgotPasswordLink : SimpleLink
        {
            private IAccountManager accountManager;
            private pelvabex.authentication.dto.AccountSettings settings;

            public ForgotPasswordLink(String label, IAccountManager accountManager, pelvabex.authentication.dto.AccountSettings settings)
                : base(label)
            {
                this.accountManager = accountManager;
                this.settings = settings;
            }

            public override void onClick()
            {
                this.accountManager.forgotPassword(settings);
            }
        }

        public class ChangePasswordLink : SimpleLink
        {
            private pelvabex.authentication.dto.AccountSettings settings;
            private PasswordView view;

            public ChangePasswordLink(String label, pelvabex.authentication.dto.AccountSettings settings, PasswordView view)
                : base(label)
            {
                this.settings = settings;
                this.view = view;
            }

            public override void onClick()
            {
                ChangeAccountPasswordView.showChangeAccountPasswordView(view.accountManager, settings);
            }
        }
    }

}

namespace pelvabex.authentication.dto
{
    using org.json;
    using shared.valderen.web;
using valderen.json;

    /// <summary>
    /// Only type is excluded from JSON, so after loading it depends on the serializer rather than
    /// on stored data.
    /// </summary>
    public class AccountSettings : java.lang.ObjectJava, IJsonDto
    {

        /// <summary>
        /// The field 'type' is not saved
        /// </summary>
        [JsonIgnore]
        public AccountType type;


        public UserCredentials credentials;
        public bool synchronzeTracks;
        public bool verified;

        /// <summary>
        /// Log the sync's file events too (set in the stored settings).
        /// </summary>
        public bool extendedLogging;


        /// <summary>
        /// Defaults to the APEMAP account type with track synchronisation enabled; the constructor
        /// calls this before any field is read.
        /// </summary>
        void initMembers()
        {
            type = AccountType.APEMAP;
            synchronzeTracks = true;
        }

        public virtual UserCredentials getCredentials()
        {
            return credentials;
        }

        public virtual void setCredentials(UserCredentials credentials)
        {
            this.credentials = credentials;
        }

        public virtual bool getSynchronzeTracks()
        {
            return synchronzeTracks;
        }

        public virtual void setSynchronzeTracks(bool synchronzeTracks)
        {
            this.synchronzeTracks = synchronzeTracks;
        }

        public virtual AccountType getType()
        {
            return type;
        }

        public virtual bool canLogin()
        {
            // Login needs credentials that report themselves completely filled, not just a
            // non-null object.
            return credentials != null && credentials.isCompletelyFilled();
        }

        /// <summary>
        /// With no credentials this and getPassword return an empty string, never null.
        /// </summary>
        public virtual string getEmail()
        {
            if (credentials != null)
            {
                return credentials.getUser();
            }
            return "";
        }

        public virtual string getPassword()
        {
            if (credentials != null)
            {
                return credentials.getPassword();
            }
            return "";
        }

        public virtual bool getExtendedLogging()
        {
            return extendedLogging;
        }

        public virtual bool isVerified()
        {
            return this.verified;
        }

        public virtual void setVerified(bool verified)
        {
            this.verified = verified;
        }

        public AccountSettings()
        {
            this.initMembers();
        }

    }

    public class AccountSettingsSerializer : java.lang.ObjectJava
    {

        /// <summary>
        /// One serializer instance is shared by every serialize and deserialize call.
        /// </summary>
        public static JsonSerializer serializer = new JsonSerializer(false).usePrivateFields(true);

        public static String serialize(AccountSettings settings)
        {
            return serializer.toJson(settings).ToString();
        }

        public static AccountSettings deserialize(String value)
        {
            // A null or empty stored value yields new default settings instead of a JSON parse.
            if (value == null || value.Length == 0)
            {
                return new AccountSettings();
            }
            return (AccountSettings)serializer.toObject(new JSONObject(value), typeof(AccountSettings));
        }

    }

    public class AccountType : java.lang.ObjectJava
    {

        /// <summary>
        /// Only code in the same assembly can create instances, which keeps the set of account
        /// types fixed here.
        /// </summary>
        internal AccountType(String name)
        {
            this.name = name;
        }

        public static AccountType APEMAP = new AccountType("apemap");
        public String name;

        public virtual String getName()
        {
            return name;
        }

        public virtual string getPropertyName()
        {
            // For example, APEMAP gives "account.apemap".
            return "account." + name;
        }

    }

}
