/*
 * Builds the shared email field for the account forms, plus a link that fills the field with an
 * email address read from the phone. A click on the link hands the field to fillEmailFromPhone.
 * That method asks UserInfoServiceHelper for an address, using the platform's accounts executor,
 * and EmailReceivedAction writes the result into the field.
 */
using javax.microedition.lcdui;
using valderen.platform;
using platform.services;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.util;
using shared.valderen.web;
using pelvabex.authentication.dto;

namespace pelvabex.authentication.gui {
    public class AccountViewUtil : java.lang.ObjectJava {
        internal AccountViewUtil() {
        }

        public static TextField createAndAddEmailField(Form form, AccountSettings settings, bool readOnly) {
            // The field allows at most 50 characters with no input constraint and starts from the
            // email stored in the settings.
            var create = new TextField(StringTable.mUserEmail, settings.getEmail(), 50, TextField.ANY);
            form.append(create);
            create.setEnabled(!readOnly);
            // The take-email link is offered only on an editable field, and only while
            // ServiceManager reports a user-info service.
            if (!readOnly && ServiceManager.me().getUserInfoService() != null) {
                form.append(createGetLocalEmailLink(settings, create));
            }
            return create;
        }

        public static Item createGetLocalEmailLink(AccountSettings settings, TextField target) {
            return new TakeEmailLink(StringTable.mUserTakeEmail, target);
        }

        public static void fillEmailFromPhone(TextField target) {
            UserInfoServiceHelper.getEmailFromPhone(ServiceManager.me().getUserInfoService(),
                    Platform.Instance.requestAccountsExecutor(), new EmailReceivedAction(target));
        }

        public class TakeEmailLink : SimpleLink {
            private TextField target;

            public TakeEmailLink(string text, TextField target) : base(text) {
                this.target = target;
            }

            public override void onClick() {
                fillEmailFromPhone(target);
            }
        }

        public class EmailReceivedAction : IAction1<string> {
            private TextField target;

            public EmailReceivedAction(TextField target) {
                this.target = target;
            }

            public virtual void apply(string email) {
                // A null result leaves the field as it was and logs an error instead.
                if (email != null) {
                    target.setString(email);
                    return;
                }
                Log.logError("Keine Emails gefunden!");
            }
        }
    }
}
