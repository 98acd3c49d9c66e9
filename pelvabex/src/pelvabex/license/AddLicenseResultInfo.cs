namespace pelvabex.license
{
	/// <summary>
	/// What LicenseManager.addLicense reports besides the licence it returns: why a licence was not
	/// added (null when it was).
	/// </summary>
	public class AddLicenseResultInfo : java.lang.ObjectJava
	{
		public string mErrorInfo;
	}
}
