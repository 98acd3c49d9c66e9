using shared.valderen.io;

namespace pelvabex.license.payment
{
	/// <summary>
	/// Carries a licence request (its XML) to the licence server and gives back the server's XML
	/// answer. The server's address comes from ServerUrlManager (setting "server.licenseprovider"
	/// or the base "server").
	/// </summary>
	public class TransportLayer : java.lang.ObjectJava
	{
		/// <summary>
		/// Throws an IOException when the server cannot be reached or answers with an error.
		/// </summary>
		public virtual string sendData(string data)
		{
			string url = ServerUrlManager.getInstance().getUrl(ServerUrlManager.LicenseProvider);
			byte[] answer = pelvabex.io.HttpConnectionEx.getInstance().getOrPost(url, System.Text.Encoding.UTF8.GetBytes(data), "text/xml; charset=utf-8", null);
			if (answer == null)
				throw new java.io.IOException("No answer from the licence server " + url);
			return System.Text.Encoding.UTF8.GetString(answer);
		}
	}
}
