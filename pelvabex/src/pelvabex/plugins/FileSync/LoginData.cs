/*
 * Username and password pair kept as one two-value property under PropLoginData. load returns null
 * when fewer than two values are stored, and isValid requires both parts to be non-empty.
 */
using System;
using shared.valderen.util;
using pelvabex.util;

namespace pelvabex.plugins.FileSync
{
	public class LoginData : java.lang.ObjectJava
	{
		public const String PropLoginData = "prop.logindata";

		public String mUsername, mPassword;

		public LoginData(String username, String password)
		{
			mUsername = username;
			mPassword = password;
		}

		public virtual String getUsername()
		{
			return mUsername;
		}

		public virtual String getPassword()
		{
			return mPassword;
		}

		public virtual bool isValid()
		{
			if (StringHelper.isNullOrEmpty(getUsername()))
			{
				return false;
			}
			if (StringHelper.isNullOrEmpty(getPassword()))
			{
				return false;
			}
			return true;
		}

		public static LoginData load()
		{
			String[] V = PropertyManagerMe.getInstance().getPropertyMulti(PropLoginData);
			// Any values after the second are ignored.
			if (V != null && V.Length >= 2)
			{
				return new LoginData(V[0], V[1]);
			}
			return null;
		}

		public static void save(LoginData loginData)
		{
			// Username first, then password, the order load reads them back.
			PropertyManagerMe.getInstance().setPropertyMulti(PropLoginData, new String[] { loginData.mUsername, loginData.mPassword });
		}
	}
}
