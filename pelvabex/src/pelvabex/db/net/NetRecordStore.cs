/*
 * Fetches lookup records for a key over HTTP and exposes them as a record enumeration that can
 * step forward and back. getRecords hex-encodes the key's UTF-8 bytes into the query and reads the
 * whole response into memory. It then parses the response line by line: an OK header followed by
 * semicolon-separated hex fields per record, or an ERROR header that yields an empty result. Each
 * call returns a fresh NetRecordStore whose mValues holds the parsed FileRecordImpl entries and
 * whose mPos cursor starts before the first entry. The enumeration methods move that cursor, so
 * hasNextElement or hasPreviousElement should be checked before each step.
 */
using System;

namespace pelvabex.db.net
{
	using BufferedReader2 = shared.valderen.io.BufferedReader2;
	using InputStreamReaderUtf8 = pelvabex.io.InputStreamReaderUtf8;
	using StringHelper = shared.valderen.util.StringHelper;
	using Log = shared.valderen.util.Log;
	using Vector = java.util.Vector<object>;
	using ByteArrayInputStream = java.io.ByteArrayInputStream;
	using ByteArrayOutputStream = java.io.ByteArrayOutputStream;
	using DataInputStream = java.io.DataInputStream;
	using IOException = java.io.IOException;
	using InputStream = java.io.InputStream;
	using Connector = javax.microedition.io.Connector;
	using HttpConnection = javax.microedition.io.HttpConnection;
	
	/// <summary>
	/// Acts both as the factory (getRecords) and as the enumeration that it returns; the instance
	/// that calls getRecords is not filled itself.
	/// </summary>
	public class NetRecordStore:FileRecordEnumerationFactory, FileRecordEnumeration
	{
		public static System.String BaseUrl = "http://lookup.example/search/LocationSearch?key=";
		/// <summary>
		/// Parsed records in response order; while it is null, both has-methods return false.
		/// </summary>
		public Vector mValues;
		/// <summary>
		/// Index of the record returned last; -1 means nothing has been returned yet, so the first
		/// getNextRecord yields index 0.
		/// </summary>
		public int mPos;
		
		public NetRecordStore() : base("/net")
		{
			initMembers();
		}
		
        private void initMembers()
        {
            mPos = - 1;
        }
		
		public override FileRecordEnumeration getRecords(System.String key)
		{
			// Example: key "ab" has the UTF-8 bytes 0x61 0x62, so the hex digits 6162 are appended
			// to BaseUrl.
			System.String url = BaseUrl + StringHelper.bytes2hex(InputStreamReaderUtf8.getBytesUtf8(key));
			byte[] dataBuf = null;
			HttpConnection conn = null;
			InputStream inputStream = null;
			
			// Open the connection and extract the data.
			try
			{
				conn = (HttpConnection) Connector.open(url, Connector.READ_WRITE, true);
				conn.setRequestMethod(HttpConnection.GET);
				// The code is checked only after the stream is opened, so the finally block also
				// closes the stream when the check below throws.
				int rc = conn.getResponseCode();
				inputStream = conn.openDataInputStream();
				
				// Response code and content length sanity check
				int cl = (int) conn.getLength();
                // Anything but HTTP 200, or a declared length above 2,000,000 bytes, is rejected
                // before any body buffer is allocated.
                if (rc != HttpConnection.HTTP_OK || cl > 2000000)
                {
                    throw new IOException("HTTP response code: " + rc);
                }
				
				if (cl > 0)
				{
					// The length was explicitly given in the content-length header.
					dataBuf = new byte[cl];
					((DataInputStream) inputStream).readFully(dataBuf);
				}
				else
				{
					// Content length was unspecified. We have to read in smaller increments.
					byte[] buff = new byte[2048];
					int bytesRead;
					ByteArrayOutputStream dataBaos = new ByteArrayOutputStream();
					// Reads until read returns -1; a zero-byte read simply loops again.
					while (true)
					{
						bytesRead = inputStream.read(buff);
						if (bytesRead > 0)
						{
							dataBaos.write(buff, 0, bytesRead);
						}
						else if (bytesRead == -1)
						{
							break;
						}
					}
					dataBuf = dataBaos.toByteArray();
				}
			}
			catch (IOException ioe)
			{
				throw ioe;
			}
			finally
			{
				// Close the connection / iostream
				if (inputStream != null)
				{
					try
					{
						inputStream.close();
					}
					catch (IOException)
					{
					}
				}
				if (conn != null)
				{
					try
					{
						conn.close();
					}
					catch (IOException)
					{
					}
				}
			}
			
			if (dataBuf == null)
			{
				throw new System.Exception("Fehler beim Herstellen der Netzwerk-Verbindung!");
			}
			
			// The buffered body is decoded as UTF-8 and split into lines by the reader.
			BufferedReader2 reader = new BufferedReader2(new InputStreamReaderUtf8(new ByteArrayInputStream(dataBuf)));
			NetRecordStore retVal = new NetRecordStore();
			retVal.mValues = new Vector();
			
			System.String line = reader.readLine();
			if (line == null)
			{
				throw new System.Exception("NetRecordStore Header missing!");
			}
			
			// An ERROR header is logged without its first six characters and returns the empty
			// store instead of throwing.
			if (line.StartsWith("ERROR"))
			{
				Log.logErrorNoUi("Fehler von Server: \"" + line.Substring(6) + "\"!");
				return retVal;
			}
			
			if (!line.Equals("OK"))
			{
				throw new System.Exception("NetRecordStore unexpected header \"" + line + "\"");
			}
			while (true)
			{
				line = reader.readLine();
				if (line == null)
				{
					break;
				}
				
				// Fields are hex: part 0 is a UTF-8 name, part 1 raw bytes and part 2 an optional
				// UTF-8 full name; any further parts are ignored.
				System.String[] parts = StringHelper.split(line, (char) ';', 5);
				// A line with fewer than two fields aborts the whole parse and discards the
				// records already read.
				if (parts.Length < 2)
				{
					throw new System.Exception("NetFileRecord: Invalid Entry \"" + line + "\"");
				}
				
				System.String fullName = (parts.Length >= 3)?InputStreamReaderUtf8.getStringUtf8(StringHelper.hex2bytes(parts[2])):null;
				
				retVal.mValues.addElement(new FileRecordImpl(InputStreamReaderUtf8.getStringUtf8(StringHelper.hex2bytes(parts[0])), StringHelper.hex2bytes(parts[1]), fullName));
			}
			return retVal;
		}
		
		public virtual bool hasNextElement()
		{
			if (mValues == null || mValues.size() == 0)
			{
				return false;
			}
			// With three records and mPos at 1 this is 1 < 2, so true; at mPos 2 it is false.
			return mPos < mValues.size() - 1;
		}
		
		public virtual FileRecord getNextRecord()
		{
			// Advances before reading, so callers must check hasNextElement first; an index past
			// the end makes elementAt throw.
			mPos++;
			return (FileRecord) mValues.elementAt(mPos);
		}
		
		public virtual FileRecord getPreviousRecord()
		{
			mPos--;
			// Steps back before reading; hasPreviousElement requires mPos > 0, so the new index is
			// at least 0.
			return (FileRecord) mValues.elementAt(mPos);
		}
		
		public virtual bool hasPreviousElement()
		{
			if (mValues == null || mValues.size() == 0)
			{
				return false;
			}
			return mPos > 0;
		}
	}
}
