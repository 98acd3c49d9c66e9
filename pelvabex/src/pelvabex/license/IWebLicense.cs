namespace pelvabex.license
{
	/// <summary>
	/// A licence that LicenseManager.addLicense checked and stored in the licence record store.
	/// </summary>
	public interface IWebLicense : shared.valderen.license.ILicense
	{
	}
}
