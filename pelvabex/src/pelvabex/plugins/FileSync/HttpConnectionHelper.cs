/*
 * Wraps a single URL and sends POST requests whose extra request properties come from a shared
 * Hashtable. Each call opens its own connection through createConnection, writes a request body,
 * and rejects any status other than 200 with an IOException. The methods differ in how they read
 * the response: sendData returns it as a string, storeData copies it into a caller's stream,
 * postData hands it to a processor, and sendDataAndGetInputStreamContainer returns the open
 * stream. All of them except the last close their streams and the connection in finally and ignore
 * errors from closing.
 */
using java.io;
using java.lang;
using java.util;
using javax.microedition.io;
using shared.valderen.io;
using shared.valderen.lang;
using System;
using pelvabex.io;

namespace pelvabex.plugins.FileSync
{
    public class HttpConnectionHelper : ObjectJava
	{
		public Hashtable mAdditionalRequestProperties;
		public String mServerUrl;

		public HttpConnection mCurrentConnection;

		private void initMembers()
		{
			mAdditionalRequestProperties = new Hashtable();
		}

		public HttpConnectionHelper(String serverUrl, Hashtable props)
		{
			initMembers();
			mServerUrl = serverUrl;
			// The caller's table is kept by reference and replaces the one made in initMembers. A
			// null table means no extra request properties.
			mAdditionalRequestProperties = props;
		}

		/// <summary>
		/// Every key and value in the table has to be a String, or the casts fail. Content-Length
		/// is only set for a positive Length, so 0 sets no such header.
		/// </summary>
		public virtual HttpConnection createConnection(int Length)
		{
			HttpConnection conn = (HttpConnection)Connector.open(mServerUrl, 3, true);
			conn.setRequestMethod("POST");
			if (mAdditionalRequestProperties != null)
			{
				Enumeration<object> e = mAdditionalRequestProperties.keys();
				while (e.hasMoreElements())
				{
					String key = (String)e.nextElement();
					String value = (String)mAdditionalRequestProperties.get(key);
					conn.setRequestProperty(key, value);
				}
			}
			if (Length > 0)
			{
				conn.setRequestProperty("Content-Length", "" + Length);
			}
			return conn;
		}

		/// <summary>
		/// With a null istr, no body is written. mCurrentConnection exposes the open connection for
		/// the duration of the call and is reset in finally.
		/// </summary>
		public virtual void postData(InputStream istr, int Length, IInputStreamProcessor responseDataHandler)
		{
			HttpConnection conn = null;
			OutputStream ostr = null;

			try
			{
				conn = createConnection(Length);
				mCurrentConnection = conn;

				if (istr != null)
				{
					ostr = conn.openOutputStream();
					FileIo.copyStreamContent(istr, ostr);
				}

				int responseCode = conn.getResponseCode();
				if (responseCode != 200)
				{
					throw new IOException("HTTP response code: " + responseCode);
				}

				conn.getLength();
				// The response is handled while the connection is still open, so the processor has
				// to finish reading before it returns.
				responseDataHandler.process(conn.openDataInputStream());
			}
			finally
			{
				try
				{
					if (ostr != null)
						ostr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (conn != null)
						conn.close();
				}
				catch (Exception)
				{
				}
				mCurrentConnection = null;
			}
		}

		public virtual InputStreamContainer sendDataAndGetInputStreamContainer(String data)
		{
			// On success, the returned container owns the connection, the request stream and the
			// response stream, and the caller has to close it. On any failure, it is closed here
			// before the exception is rethrown.
			InputStreamContainerImpl connContainer = new InputStreamContainerImpl();
			try
			{
				HttpConnection conn = createConnection(0);
				connContainer.mConnection = conn;
				connContainer.mOutputStream = conn.openOutputStream();
				connContainer.mOutputStream.write(StringEx.getBytes(data));

				int responseCode = conn.getResponseCode();
				if (responseCode != 200)
				{
					throw new IOException("HTTP response code: " + responseCode + " Url: " + mServerUrl);
				}

				connContainer.mInputStream = conn.openDataInputStream();

				return connContainer;
			}
			catch (Exception)
			{
				connContainer.close();
				throw;
			}
		}

		/// <summary>
		/// The response needs a positive length and is copied into ostr, which stays open for the
		/// caller.
		/// </summary>
		public virtual void storeData(String data, OutputStream ostr)
		{
			HttpConnection conn = null;
			OutputStream srv_ostr = null;
			DataInputStream istr = null;

			try
			{
				conn = createConnection(0);
				srv_ostr = conn.openOutputStream();
				srv_ostr.write(StringEx.getBytes(data));

				int responseCode = conn.getResponseCode();
				if (responseCode != 200)
				{
					throw new IOException("HTTP response code: " + responseCode + " Url: " + mServerUrl);
				}
				int length = (int)conn.getLength();
				if (length <= 0)
				{
					throw new IOException("Length not specified! " + length + " Url: " + mServerUrl);
				}

				istr = conn.openDataInputStream();

				FileIo.copyStreamContent(istr, ostr);
			}
			finally
			{
				try
				{
					if (srv_ostr != null)
						srv_ostr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (istr != null)
						istr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (conn != null)
						conn.close();
				}
				catch (Exception)
				{
				}
			}
		}

		public virtual String sendData(String data)
		{
			HttpConnection conn = null;
			OutputStream ostr = null;
			DataInputStream istr = null;
			try
			{
				conn = createConnection(0);
				ostr = conn.openOutputStream();
				ostr.write(StringEx.getBytes(data));
				ostr.flush();
				int responseCode = conn.getResponseCode();
				if (responseCode != 200)
				{
					throw new IOException("HTTP response code: " + responseCode);
				}
				// A missing or zero length is an error because exactly that many bytes are read
				// with readFully. Example: a length of 12 reads 12 bytes and converts them with
				// StringJava.createString.
				int length = (int)conn.getLength();
				if (length <= 0)
					throw new IOException("Length not specified! " + length);
				istr = conn.openDataInputStream();
				byte[] data2 = new byte[length];
				istr.readFully(data2);
				return StringJava.createString(data2);
			}
			finally
			{
				try
				{
					if (ostr != null)
						ostr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (istr != null)
						istr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (conn != null)
						conn.close();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Streams istr into the request body, and istr itself is not closed here. The reply needs
		/// a positive length and is read whole into a string, as in sendData(String).
		/// </summary>
		public virtual String sendData(InputStream istr, int Length)
		{
			HttpConnection conn = null;
			OutputStream srv_ostr = null;
			DataInputStream srv_istr = null;
			try
			{
				conn = createConnection(Length);
				srv_ostr = conn.openOutputStream();

				FileIo.copyStreamContent(istr, srv_ostr);

				int responseCode = conn.getResponseCode();
				if (responseCode != 200)
				{
					throw new IOException("HTTP response code: " + responseCode);
				}

				int myLength = (int)conn.getLength();
				if (myLength <= 0)
				{
					throw new IOException("Length not specified! " + myLength);
				}
				srv_istr = conn.openDataInputStream();
				byte[] data2 = new byte[myLength];
				srv_istr.readFully(data2);
				return StringJava.createString(data2);
			}
			finally
			{
				try
				{
					if (srv_ostr != null)
						srv_ostr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (srv_istr != null)
						srv_istr.close();
				}
				catch (Exception)
				{
				}
				try
				{
					if (conn != null)
						conn.close();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
