/*
 * Runs an action once the user has at least one account: right away when the service already lists
 * a UserInfo, and otherwise by passing it to Platform.requestAccounts.
 */
namespace pelvabex.license.product {
	using IUserInfoService = shared.valderen.services.IUserInfoService;
	using UserInfo = shared.valderen.services.UserInfo;
	using Runnable = java.lang.Runnable;
	using Platform = valderen.platform.Platform;
	public class AccountUtil : java.lang.ObjectJava {
		public static void runWithAtLeastOneUserEmail(IUserInfoService userInfoService, Runnable runnable) {
			// With a null service the runnable is not run at all.
			if (userInfoService == null) {
				return;
			}
			shared.valderen.util.VectorNS<UserInfo> userInfos = userInfoService.getUserInfos();
			if (userInfos != null && userInfos.size() > 0) {
				runnable.run();
			} else {
				Platform.Instance.requestAccounts(runnable);
			}
		}
	}
}
