namespace shared.valderen.web.dto
{
	/// <summary>
	/// A request that carries the ids of the contents the user holds licences for, so the server
	/// answers with those contents too.
	/// </summary>
	public interface IDtoWithLicensedContents
	{
		string[] getLicensedContents();

		void setLicensedContents(string[] licensedContents);
	}
}
