using System;
using System.IO;
using System.Net;
using java.io;
using IOException = java.io.IOException;

namespace javax.microedition.io.http
{
	/// <summary>
	/// HttpConnection over the framework's HttpWebRequest. What is written to the output stream is
	/// kept and sent as the request body when the response is first asked for; any status,
	/// error statuses included, is then readable through getResponseCode and the input stream.
	/// </summary>
	public class HttpConnectionImplementation : HttpConnection
	{
		private readonly HttpWebRequest mRequest;
		private ByteArrayOutputStream mBody;
		private HttpWebResponse mResponse;
		private Stream mResponseStream;

		/// <param name="timeouts">true lets a slow server throw a timeout (the framework's
		/// default of 100 s); false waits without limit</param>
		public HttpConnectionImplementation(string url, bool timeouts)
		{
			mRequest = (HttpWebRequest)WebRequest.Create(url);
			mRequest.Method = GET;
			if (!timeouts)
			{
				mRequest.Timeout = System.Threading.Timeout.Infinite;
				mRequest.ReadWriteTimeout = System.Threading.Timeout.Infinite;
			}
		}

		public override void setRequestMethod(string method)
		{
			mRequest.Method = method;
		}

		/// <summary>
		/// Headers the framework keeps as properties go there; Content-Length is taken from the
		/// body actually written.
		/// </summary>
		public override void setRequestProperty(string key, string value)
		{
			switch (key.ToLowerInvariant())
			{
				case "content-length":
					break;
				case "content-type":
					mRequest.ContentType = value;
					break;
				case "user-agent":
					mRequest.UserAgent = value;
					break;
				case "accept":
					mRequest.Accept = value;
					break;
				case "referer":
					mRequest.Referer = value;
					break;
				case "connection":
					mRequest.KeepAlive = !"close".Equals(value, StringComparison.OrdinalIgnoreCase);
					break;
				case "range":
					// "bytes=FROM-": the framework sets this header through AddRange only.
					mRequest.AddRange(long.Parse(value.Substring(value.IndexOf('=') + 1).TrimEnd('-')));
					break;
				default:
					mRequest.Headers[key] = value;
					break;
			}
		}

		public override OutputStream openOutputStream()
		{
			if (mBody == null)
			{
				mBody = new ByteArrayOutputStream();
			}
			return mBody;
		}

		/// <summary>
		/// Sends the request once and keeps the response.
		/// </summary>
		private HttpWebResponse response()
		{
			if (mResponse != null)
			{
				return mResponse;
			}
			try
			{
				if (mBody != null)
				{
					byte[] body = mBody.toByteArray();
					mRequest.ContentLength = body.Length;
					using (Stream output = mRequest.GetRequestStream())
					{
						output.Write(body, 0, body.Length);
					}
				}
				mResponse = (HttpWebResponse)mRequest.GetResponse();
			}
			catch (WebException e) when (e.Response is HttpWebResponse)
			{
				mResponse = (HttpWebResponse)e.Response;
			}
			catch (WebException e)
			{
				throw new IOException(e.Message, e);
			}
			return mResponse;
		}

		public override int getResponseCode()
		{
			return (int)response().StatusCode;
		}

		public override long getLength()
		{
			return response().ContentLength;
		}

		public override InputStream openInputStream()
		{
			if (mResponseStream == null)
			{
				mResponseStream = response().GetResponseStream();
			}
			return new InputStream(mResponseStream);
		}

		public override DataInputStream openDataInputStream()
		{
			return new DataInputStream(openInputStream());
		}

		public override void close()
		{
			if (mResponse != null)
			{
				mResponse.Close();
			}
		}
	}
}
