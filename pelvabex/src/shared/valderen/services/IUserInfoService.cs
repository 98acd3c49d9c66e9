    using shared.valderen.util;

namespace shared.valderen.services {
    /// <summary>
    /// Gives access to stored user information.
    /// </summary>
    public interface IUserInfoService {
        /**
        * @return user-info is not re-asked for the user, will return null if not aquired yet
        */
        VectorNS<UserInfo> getUserInfos();
    }
}
