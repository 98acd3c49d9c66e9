namespace pelvabex.io
{
	using System.IO;
	using java.io;
	using java.util;
	/// <summary>
	/// Keeps the HTTP status code apart from the message text.
	/// </summary>
	public class HttpException:java.io.IOException
	{
		
		/// <summary>HTTP error code of this exception. </summary>
		
		public int mErrorCode;
		
		
		public HttpException(int code, string str):base(str)
		{
			mErrorCode = code;
		}
	}
}
