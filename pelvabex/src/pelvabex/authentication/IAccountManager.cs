using shared.valderen.util;
using shared.valderen.web;
using pelvabex.authentication.dto;

namespace pelvabex.authentication {
    /// <summary>
    /// Manages the login, creation and deletion of accounts.
    /// </summary>
    public interface IAccountManager {
        /// <summary>
        /// Loads stored account settings.
        /// </summary>
        /// <returns>The account settings.</returns>
        AccountSettings load();

        /// <summary>
        /// Stores account settings (and logs in if possible).
        /// </summary>
        /// <param name="accountSettings"></param>
        /// <param name="skipLoginIfVerified"></param>
        void store(AccountSettings accountSettings, bool skipLoginIfVerified);

        /// <summary>
        /// Request a new password to be sent to the users' mail address.
        /// </summary>
        /// <param name="accountSettings"></param>
        void forgotPassword(AccountSettings accountSettings);

        /// <summary>
        /// Creates a new account.
        /// </summary>
        /// <param name="accountSettings"></param>
        /// <param name="success"></param>
        void createAccount(AccountSettings accountSettings, IAction0 success);

        /// <summary>
        /// Changes a password.
        /// </summary>
        /// <param name="accountSettings"></param>
        /// <param name="newPassword"></param>
        /// <param name="success"></param>
        void changePassword(AccountSettings accountSettings, string newPassword, IAction0 success);

        /// <summary>
        /// Returns the authentication backend for the given account settings.
        /// </summary>
        IAuthentication getAuthentication(AccountSettings settings);
    }
}
