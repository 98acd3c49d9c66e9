/*
 * Returns user infos as a VectorNS.
 */
using valderen.util;
using pelvabex.util;

namespace valderen.services {

	public interface IUserInfoService {
		VectorNS<UserInfo> getUserInfos();
	}

}
