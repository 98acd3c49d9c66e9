using System;
using System.IO;
using System.Net;
using shared.valderen.util;

namespace pelvabex.io
{
	/// <summary>
	/// Downloads (GET) or posts (POST when data is given) one URL in full. mBreak stops every
	/// running transfer between two blocks; the transfer then gives null, as an HTTP error
	/// status does. Headers of the answer come back in ResponseInfo under lower-case names.
	/// </summary>
	public class HttpConnectionEx : java.lang.ObjectJava
	{
		public const int BLOCK_SIZE = 8192;

		/// <summary>Set to stop the running transfers; the next transfer starts with it cleared by its owner.</summary>
		public static volatile bool mBreak;

		public static HttpConnectionEx mInstance;

		public class ResponseInfo : java.lang.ObjectJava
		{
			public int mResponseCode;
			public string mContentType;
			public MyHashtable mHeaderProperties;
		}

		public static HttpConnectionEx getInstance()
		{
			if (mInstance == null)
			{
				mInstance = new HttpConnectionEx();
			}
			return mInstance;
		}

		/// <summary>
		/// The body of the answer, or null for an error status or a break. A network failure
		/// throws an IOException.
		/// </summary>
		public virtual byte[] getOrPost(string url, byte[] post_data, string content_type, ResponseInfo info)
		{
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
			request.Method = post_data != null ? "POST" : "GET";
			HttpWebResponse response = null;
			try
			{
				if (post_data != null)
				{
					request.ContentType = content_type != null ? content_type : "application/octet-stream";
					request.ContentLength = post_data.Length;
					using (Stream os = request.GetRequestStream())
					{
						os.Write(post_data, 0, post_data.Length);
					}
				}
				try
				{
					response = (HttpWebResponse) request.GetResponse();
				}
				catch (WebException e)
				{
					if (e.Response == null)
					{
						throw;
					}
					response = (HttpWebResponse) e.Response;
				}
				if (info != null)
				{
					info.mResponseCode = (int) response.StatusCode;
					info.mContentType = response.ContentType;
					info.mHeaderProperties = new MyHashtable();
					foreach (string key in response.Headers.AllKeys)
					{
						info.mHeaderProperties.put(key.ToLowerInvariant(), response.Headers[key]);
					}
				}
				if (response.StatusCode != HttpStatusCode.OK)
				{
					return null;
				}
				using (Stream input = response.GetResponseStream())
				{
					MemoryStream data = new MemoryStream();
					byte[] buffer = new byte[BLOCK_SIZE];
					int n;
					while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						if (mBreak)
						{
							return null;
						}
						data.Write(buffer, 0, n);
					}
					return data.ToArray();
				}
			}
			catch (WebException e)
			{
				throw new java.io.IOException(url + ": " + e.Message);
			}
			catch (IOException e)
			{
				throw new java.io.IOException(url + ": " + e.Message);
			}
			finally
			{
				if (response != null)
				{
					response.Close();
				}
			}
		}
	}
}
