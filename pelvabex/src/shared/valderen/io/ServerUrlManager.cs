namespace shared.valderen.io
{
	/// <summary>
	/// The addresses of the servers the app talks to, one UrlDefinition each. An address comes
	/// from the platform's setting "server.KEY" (on the desktop an environment variable); without
	/// it, it is the key below the base server of the setting "server", so one setting points all
	/// of them at one host (for runs and tests: a stand-in on this machine). Without either, the
	/// base is the placeholder host the program names elsewhere (maps.example), which reaches
	/// nothing.
	/// </summary>
	public class ServerUrlManager : java.lang.ObjectJava
	{
		public class UrlDefinition : java.lang.ObjectJava
		{
			public string mKey;

			public UrlDefinition(string key)
			{
				mKey = key;
			}

			public virtual string getKey()
			{
				return mKey;
			}
		}

		public const string DefaultServer = "http://maps.example";

		public static UrlDefinition Authentication = new UrlDefinition("authentication");
		public static UrlDefinition FileSyncServer = new UrlDefinition("filesync");
		public static UrlDefinition LicenseProvider = new UrlDefinition("licenseprovider");
		public static UrlDefinition OpenMapUpdate = new UrlDefinition("openmapupdate");
		public static UrlDefinition PoiProvider = new UrlDefinition("poiprovider");
		public static UrlDefinition Routing = new UrlDefinition("routing");
		public static UrlDefinition TourenApi = new UrlDefinition("tourenapi");
		public static UrlDefinition TourenPacket = new UrlDefinition("tourenpacket");
		public static UrlDefinition TourProvider = new UrlDefinition("tourprovider");
		public static UrlDefinition WeblicenseInfoManager = new UrlDefinition("weblicenseinfo");
		public static UrlDefinition WikiExternMaps = new UrlDefinition("wiki/externmaps");
		public static UrlDefinition WikiLayerDownload = new UrlDefinition("wiki/layerdownload");
		public static UrlDefinition WikiPaketMaps = new UrlDefinition("wiki/paketmaps");
		public static UrlDefinition WikiVectorMaps = new UrlDefinition("wiki/vectormaps");

		public static ServerUrlManager mInstance;

		public static ServerUrlManager getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new ServerUrlManager();
			}
			return mInstance;
		}

		/// <summary>
		/// Read at each call, so a changed setting counts at once.
		/// </summary>
		public virtual string getUrl(UrlDefinition definition)
		{
			string url = getSetting("server." + definition.getKey());
			if (url != null && url.Length > 0)
			{
				return url;
			}
			string server = getSetting("server");
			if (server == null || server.Length == 0)
			{
				server = DefaultServer;
			}
			return server.TrimEnd('/') + "/" + definition.getKey();
		}

		public virtual string getSetting(string name)
		{
			return global::valderen.platform.Platform.Instance.getProperty(name);
		}
	}
}
