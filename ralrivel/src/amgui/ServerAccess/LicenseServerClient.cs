using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using dradevex;

namespace amgui.ServerAccess
{
	/// <summary>
	/// Talks to the licence server: each call posts its action and arguments as form fields to
	/// ServerUrl and gets a LicenseServerRsp back as XML; a Result other than "OK" is thrown as
	/// the server's ErrorInfo. A session logs in with UserMagic and logs out when disposed.
	/// </summary>
	public class LicenseServerClient
	{
		public string ServerUrl { get; set; }

		public string UserMagic { get; set; }

		private string mSession;

		public IDisposable beginSession()
		{
			mSession = request<string>("login", "user", UserMagic);
			return new Session(this);
		}

		public WebLicenseInfo getLicenseInfo(string deviceId)
		{
			return request<WebLicenseInfo>("licenseinfo", "deviceid", deviceId);
		}

		public WebLicenseInfoHistory getLicenseHistory(string deviceId)
		{
			return request<WebLicenseInfoHistory>("licensehistory", "deviceid", deviceId);
		}

		/// <summary>
		/// Asks the server for count licence keys of the content type.
		/// </summary>
		public KeyAndId[] requestKeys(string contentType, int count)
		{
			return request<KeyAndId[]>("requestkeys", "contenttype", contentType, "count", count);
		}

		/// <summary>
		/// The server's list of program components and their versions.
		/// </summary>
		public StringAsXml getComponents()
		{
			return request<StringAsXml>("components");
		}

		/// <summary>
		/// nameValues holds the arguments as name, value, name, value ...
		/// </summary>
		private T request<T>(string action, params object[] nameValues)
		{
			if (string.IsNullOrEmpty(ServerUrl))
				throw new Exception("Keine Adresse des Lizenzservers eingestellt.");

			var form = new NameValueCollection();
			form["action"] = action;
			if (mSession != null) form["session"] = mSession;
			for (int i = 0; i + 1 < nameValues.Length; i += 2)
				form[(string)nameValues[i]] = Convert.ToString(nameValues[i + 1], CultureInfo.InvariantCulture);

			byte[] answer;
			using (var client = new WebClientTimeout())
			{
				UserAgentInfo.Apemap.apply(client.Headers.Add);
				answer = client.UploadValues(ServerUrl, form);
			}
			var rsp = (LicenseServerRsp<T>)new XmlSerializer(typeof(LicenseServerRsp<T>)).Deserialize(new MemoryStream(answer));
			if (rsp.Result != "OK")
				throw new Exception("Der Lizenzserver lehnt \"" + action + "\" ab: " + rsp.ErrorInfo);
			return rsp.Value;
		}

		private class Session : IDisposable
		{
			private LicenseServerClient mClient;

			public Session(LicenseServerClient client)
			{
				mClient = client;
			}

			public void Dispose()
			{
				if (mClient.mSession == null) return;
				try
				{
					mClient.request<string>("logout");
				}
				finally
				{
					mClient.mSession = null;
				}
			}
		}
	}
}
