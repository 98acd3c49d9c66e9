/*
 * Gathers the user token of each user known to a user-info service into an array; a second class
 * holds three integer message codes.
 */
using System;
using pelvabex.util;

namespace valderen.services
{
	public class UserInfoServiceHelper: java.lang.ObjectJava
	{
		internal UserInfoServiceHelper() {}
		
		/// <summary>
		/// Returns an empty array, never null, when the service is null or any step throws;
		/// exceptions are logged. Tokens follow the order of the service's list.
		/// </summary>
		public static String[] getUserTokens(IUserInfoService userInfoService) {
			try	{
				if(userInfoService != null) {
					VectorNS<UserInfo> userInfos = userInfoService.getUserInfos();
					String[] userTokens = new String[userInfos.size()];
					for(int i = 0; i < userTokens.Length; ++i) {
						userTokens[i] = userInfos.elementAt(i).getUserToken();
					}
					return userTokens;
				}
			} catch(System.Exception e) {
				Log.logErrorNoUi("getUserTokens", e);
			}
			return new String[0];
		}
	}
	
	public class INmsServiceImpl {
		
		/** Message to process sending messages to NMS after confirmation. */
	    public const int MSG_SEND_NMS = 1;

	    public const int LOAD_CONTACTS = 2;
	    
	    public const int NMS_ROOT = 3;
	    
	
	}
}
