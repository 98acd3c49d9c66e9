namespace javax.microedition.io
{
	/// <summary>
	/// An HTTP request and its response ("http://" and "https://" URLs). The request is sent when
	/// the response is first asked for (response code, length or input stream). The method and
	/// status constants (GET, POST, HTTP_OK) come from HttpConnectionImpl.
	/// </summary>
	public abstract class HttpConnection : HttpConnectionImpl, StreamConnection
	{
		public abstract void setRequestMethod(string method);

		public abstract void setRequestProperty(string key, string value);

		public abstract int getResponseCode();

		/// <summary>
		/// The response's Content-Length, or -1 when it is not known.
		/// </summary>
		public abstract long getLength();

		public abstract java.io.InputStream openInputStream();

		public abstract java.io.DataInputStream openDataInputStream();

		public abstract java.io.OutputStream openOutputStream();

		public abstract void close();
	}
}
