namespace dradevex
{
	/// <summary>
	/// One licence record the licence server keeps for a device, by the kind of content it
	/// unlocks (WebLicenseInfo looks records up by it).
	/// </summary>
	public class WebLicenseRecordInfo
	{
		public string ContentType;
	}
}
