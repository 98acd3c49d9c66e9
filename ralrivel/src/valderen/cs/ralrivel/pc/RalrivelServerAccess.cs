using System;
using System.Collections;
using System.IO;
using System.Net;
using dradevex;
using dradevex.common;

namespace valderen.cs.ralrivel.pc
{
	/// <summary>
	/// The program's requests to the vendor's server (ApplicationContext.ApemapCom).
	/// </summary>
	public class RalrivelServerAccess
	{
		/// <summary>
		/// What the server tells about a program component ("version" and so on), read from its
		/// "key=value" lines; null when the server knows no such component.
		/// </summary>
		public Hashtable getComponentInfo(string component_name)
		{
			string host = ApplicationContext.me().ApemapCom;
			string url = "http://" + host + "/ralrivel/component.php?name=" + Uri.EscapeDataString(component_name);
			string answer;
			try
			{
				using (var client = new WebClientTimeout())
				{
					UserAgentInfo.Apemap.apply(client.Headers.Add);
					answer = client.DownloadString(url);
				}
			}
			catch (WebException e)
			{
				var rsp = e.Response as HttpWebResponse;
				if (rsp != null && rsp.StatusCode == HttpStatusCode.NotFound) return null;
				throw;
			}

			Hashtable info = new Hashtable();
			using (var reader = new StringReader(answer))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int eq = line.IndexOf('=');
					if (eq > 0) info[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			return info;
		}
	}
}
