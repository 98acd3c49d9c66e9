using shared.valderen.web;

namespace pelvabex.authentication {
    public interface IAuthentication {
        /// <summary>
        /// Get a token.
        /// </summary>
        /// <param name="credentials"></param>
        void login(UserCredentials credentials);

        /// <summary>
        /// Creates a new user
        /// </summary>
        /// <param name="admin">Credentials of the administrator user that creates the new user.</param>
        /// <param name="credentials">Credentials of the new user.</param>
        void createUser(UserCredentials admin, UserCredentials credentials);

        /// <summary>
        /// Creates a new user (unverified account)
        /// </summary>
        /// <param name="email"></param>
        void createUser(string email);

        /// <summary>
        /// Deletes a user
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="email"></param>
        void deleteUser(UserCredentials credentials, string email);

        /// <summary>
        /// Changes a user's password.
        /// </summary>
        /// <param name="credentials"></param>
        /// <param name="newPassword"></param>
        void changePassword(UserCredentials credentials, string newPassword);

        /// <summary>
        /// Send a new password for an account.
        /// </summary>
        /// <param name="email"></param>
        void forgotPassword(string email);

    }
}
