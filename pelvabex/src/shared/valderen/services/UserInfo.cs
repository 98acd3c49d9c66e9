namespace shared.valderen.services
{
	/// <summary>
	/// Data Objcet for user.
	/// </summary>
	public class UserInfo : java.lang.ObjectJava
	{
		public string userToken;
		public string email;

		/// <summary>
		/// The argument order is token first, then e-mail.
		/// </summary>
		public UserInfo(string userToken, string email)
		{
			this.email = email;
			this.userToken = userToken;
		}

		/// <returns> the user token. </returns>
		public virtual string getUserToken()
		{
			return userToken;
		}

		/// <returns> The email address </returns>
		public virtual string getEmail()
		{
			return email;
		}
	}

}
