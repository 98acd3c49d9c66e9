namespace dradevex.common
{
	/// <summary>
	/// What the desktop knows about its surroundings: the vendor's web host, which serves the
	/// shop and the program's server requests. It is the setting [server] apemap_com (host, or
	/// host:port), else the vendor's site.
	/// </summary>
	public class ApplicationContext
	{
		private static ApplicationContext mInstance = new ApplicationContext();

		public static ApplicationContext me()
		{
			return mInstance;
		}

		public string ApemapCom
		{
			get
			{
				string host = Properties.inst().getString("server", "apemap_com");
				return host != "" ? host : "mapvendor.example";
			}
		}
	}
}
