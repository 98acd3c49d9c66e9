using System;
using System.Collections.Generic;
using shared.valderen.util;

namespace dradevex
{
	/// <summary>
	/// User-agents/referers for desktop-downloads
	/// </summary>
	public class UserAgentInfo
	{
		public string Name
		{
			get;
			private set;
		}

		public string UserAgent
		{
			get;
			private set;
		}

		/// <summary>
		/// Referer-Header or null, if none should be set.
		/// </summary>
		public string Referer
		{
			get;
			private set;
		}

		public UserAgentInfo(string name, string userAgent)
		{
			Name = name;
			UserAgent = userAgent;
			// Every instance registers itself, so All lists them in creation order.
			All.Add(this);
		}

		public void apply(Action<string, string> addHeader)
		{
			addHeader("User-Agent", UserAgent);
			// Only instances given a Referer in their initializer here send this header.
			if (Referer != null) addHeader("Referer", Referer);
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Must stay above the static instances below, since static initializers run in textual
		/// order and each constructor adds to this list.
		/// </summary>
		public static List<UserAgentInfo> All = new List<UserAgentInfo>();

		/// <summary>
		/// Default for downloads from mapservers
		/// </summary>
		public static UserAgentInfo Apemap = new UserAgentInfo("Apemap", "apemap Desktop")
		{
			Referer = "http://www.mapdesk.example",
		};

		/// <summary>
		/// Firefox browser
		/// </summary>
		public static UserAgentInfo Firefox = new UserAgentInfo("Firefox",
			"Mozilla/5.0 (Windows; U; Windows NT 5. 1; de; rv:1.9.2)  " +
			"Gecko/20100115  Firefox/3.6");

		/// <summary>
		/// Chrome browser
		/// </summary>
		public static UserAgentInfo Chrome = new UserAgentInfo("Chrome",
			"Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 " +
			"(KHTML, like Gecko) Chrome/41.0.2228.0 Safari/537.36");

	}
}
