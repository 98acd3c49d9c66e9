using valderen;

namespace javax.microedition.io
{
	/// <summary>
	/// Internal class for the VALDEREN.UTILS http stream.
	/// <P>
	/// Do not use this class unless you know exactly what you are doing!
	/// </P>
	/// </summary>
	public class HttpConnectionImpl
	{
		/// <summary>
		/// Method names used as request-method strings.
		/// </summary>
		public const string POST = "POST";
		public const string GET = "GET";

		/// <summary>
		/// This request worked just great!
		/// </summary>
		public const int HTTP_OK = 200;
	}
}
