/*
 * Static helpers around an IUserInfoService. getUserTokens collects every user's token on the
 * calling thread, and returns an empty array for a null service, a null list or any exception.
 * getEmailFromPhone hands a GetEmailRunnable to the given executor, which passes the first user's
 * email, or null, to the callback.
 */
namespace shared.valderen.services
{
	using IExecutor = shared.valderen.throttle.IExecutor;

	/// <summary>
	/// It is for helper method for UserInfoService.
	/// </summary>
	public class UserInfoServiceHelper : java.lang.ObjectJava
	{
		/// <summary>
		/// Only the static members are meant to be used.
		/// </summary>
		internal UserInfoServiceHelper()
		{
		}

		/// <returns> The UserTokens or empty String[] </returns>
		public static string[] getUserTokens(IUserInfoService userInfoService)
		{
			try
			{
				if (userInfoService != null)
				{
					shared.valderen.util.VectorNS<UserInfo> items = userInfoService.getUserInfos();
					if (items != null)
					{
						// Tokens keep the order of the user list, and a null token is copied as
						// null.
						string[] result = new string[items.size()];
						for (int i = 0; i < result.Length; i++)
						{
							result[i] = items.elementAt(i).getUserToken();
						}
						return result;
					}
				}
			}
			catch (System.Exception e)
			{
				shared.valderen.log.ValderenLogger.error("getUserTokens", e);
			}
			// Reached for a null service, a null list, or after an exception has been logged.
			return new string[0];
		}

		public static void getEmailFromPhone(IUserInfoService userInfoService, IExecutor rightsExecutor, shared.valderen.util.IAction1<string> resultCb)
		{
			if (userInfoService != null)
			{
				// The callback runs wherever the executor runs the runnable. With a null service
				// it runs at once on the calling thread, and rightsExecutor is not touched.
				rightsExecutor.execute(new GetEmailRunnable(resultCb, userInfoService));
			}
			else
			{
				resultCb.apply(null);
			}
		}

		public class GetEmailRunnable : java.lang.Runnable
		{
			private readonly shared.valderen.util.IAction1<string> resultCb;
			private readonly IUserInfoService userInfoService;

			public GetEmailRunnable(shared.valderen.util.IAction1<string> resultCb, IUserInfoService userInfoService)
			{
				this.resultCb = resultCb;
				this.userInfoService = userInfoService;
			}

			public virtual void run()
			{
				shared.valderen.util.VectorNS<UserInfo> items = userInfoService.getUserInfos();
				if (items != null && items.size() > 0)
				{
					// Only the first user's email is reported. Exceptions thrown inside run are
					// not caught here.
					resultCb.apply(items.get(0).getEmail());
				}
				else
				{
					resultCb.apply(null);
				}
			}
		}
	}

}
