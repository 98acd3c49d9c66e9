namespace dradevex {
	using System;
	
	//----------------------------------------------------------------------
	public class License
	{
		/// <summary>
		/// Plain managed data with no native pointer, so nothing here needs freeing.
		/// </summary>
		public uint				Version;
		
		public uint				CreatedTimestamp;
		
		public byte				SpecialOperation;
		
		public byte				LanguageId;
		
		public uint				InstallationId;
		
		public string			UserId;
		
		public string			DeviceId;
		
		public string			ContentId;
		
		public string			LicenseId;
		
		public uint				RemoteKeyNr;
		
		public string			Signature;
		
		public string			Info;
	}
}
