/*
 * Remote endpoint that performs each sync operation as one POST to the server's /synchronize URL,
 * with an op query parameter. The user, password and navbr_info values in mProperties go with
 * every request as request properties through HttpConnectionHelper. Operations that change files
 * get a text status back, and parseResult turns it into an exception unless it starts with "OK;".
 * getFileList parses the response body with FileList.fromString.
 */
using System;

using java.io;
using java.lang;
using java.util;
using System.Text;

using shared.valderen.io;
using shared.valderen.util;
using pelvabex.apps.navBrowser;
using pelvabex.io;

namespace pelvabex.plugins.FileSync
{
    public class FileSyncServerClient : ObjectJava, IFileSyncEndpoint
	{
		public Hashtable mProperties;
		public String mServerUrl;

		private void initMembers()
		{
			mProperties = new Hashtable();
		}

		public FileSyncServerClient(String serverUrl, String user, String password)
		{
			initMembers();
			mServerUrl = serverUrl;
			mProperties.put("navbr_info", NavBrowserInfoPublisher.getNavbrInfoString());
			mProperties.put("user", user);
			mProperties.put("password", password);
		}

		public virtual String getName()
		{
			return "Server";
		}

		public virtual InputStreamContainer getFile(String relativFilename)
		{
			// Returns the open response stream. The caller owns the container and has to close it.
			return new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=getfile&file=" + encodeUrl(relativFilename), mProperties).sendDataAndGetInputStreamContainer("");
		}

		public virtual bool supportsLastModifiedTime()
		{
			return true;
		}

		public virtual void markAsDeleted(String relativFilename)
		{
			HttpConnectionHelper httpConn = new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=markasdeleted&file=" + encodeUrl(relativFilename), mProperties);
			
			parseResult(httpConn.sendData(""));
		}

		public virtual void putFile(InputStream istream, String relativFilename, long lastModifiedTime)
		{
			HttpConnectionHelper httpConn = new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=putfile&file=" + encodeUrl(relativFilename) + "&lastmodifiedtime=" + lastModifiedTime, mProperties);
			
			// A length of 0 sends no Content-Length header, and the stream is copied as it comes.
			String Result = httpConn.sendData(istream, 0);
			
			parseResult(Result);
		}

		public virtual void renameFile(String relativFilename, String newName)
		{
			HttpConnectionHelper httpConn = new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=renamefile&" + "file=" + encodeUrl(relativFilename) + "&" + "newfilename=" + encodeUrl(newName), mProperties);
			
			parseResult(httpConn.sendData(""));
		}

		public virtual FileList getFileList(String folder, int maxDepth)
		{
			HttpConnectionHelper httpConn = new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=getfilelist&folder=" + folder + "&maxdepth=" + maxDepth, mProperties);
			String Result = httpConn.sendData("");
			// A body starting with "ERROR;" becomes an exception carrying its first field. For
			// example, "ERROR;quota;x" reports "quota".
			if (Result.StartsWith("ERROR;"))
			{
				String[] Values = Result.Substring(6).Split(';');
				throw new Exception("Fehler von Remote: \"" + Values[0] + "\"");
			}
			return FileList.fromString(Result);
		}

		public virtual void isAlive()
		{
			// Any answer to getversion counts as alive. Failures propagate from sendData.
			getVersion();
		}

		public virtual String getVersion()
		{
			HttpConnectionHelper httpConn = new HttpConnectionHelper(getDestinationServerUrl() + "/synchronize?op=getversion", mProperties);
			return httpConn.sendData("");
		}

		/// <summary>
		/// Splits into at most three fields, so the last field may itself contain ';'. Example:
		/// "ERROR;17;bad;name" gives "17,bad;name", while "FAIL;x" or "ERROR;x" throws "Unexpected
		/// Response".
		/// </summary>
		public virtual void parseResult(String result)
		{
			if (result.StartsWith("OK;"))
				return;
			String[] Values = result.Split(new char[] { ';' }, 3);
			if (Values.Length != 3 || Values[0].Equals("ERROR") == false)
				throw new Exception("Unexpected Response: \"" + result + "\"!");

			throw new Exception(Values[1] + "," + Values[2]);
		}

		/// <summary>
		/// Converts the string to ISO-8859-1 bytes. ASCII letters, digits and _ - / . are kept as
		/// they are, and every other byte becomes "%" plus StringHelper.byte2hex of that byte.
		/// Slashes stay literal so nested paths keep their separators. Example: in "a b.txt" only
		/// the space becomes an escape.
		/// </summary>
		public static String encodeUrl(String str)
		{
			System.Text.StringBuilder Res = new System.Text.StringBuilder();
			byte[] Buffer = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(str);
			int Count = Buffer.Length;
			for (int i = 0; i < Count; i++)
			{
				byte b = Buffer[i];

				if ('0' <= b && b <= '9') // printable chars
					Res.Append((char)b);
				else if ('A' <= b && b <= 'Z') // printable chars
					Res.Append((char)b);
				else if ('a' <= b && b <= 'z') // printable chars
					Res.Append((char)b);
				else if (b == '_' || b == '-' || b == '/' || b == '.') // non alpha numeric printable chars
					Res.Append((char)b);
				else
					Res.Append("%" + StringHelper.byte2hex(b));
			}
			return Res.ToString();
		}

		public virtual String getDestinationServerUrl()
		{
			return mServerUrl;
		}
    }
}
