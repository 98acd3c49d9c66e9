/*
 * Wraps a Bluetooth stream connection, opened from a connection URL, as a GPS reader that exposes
 * raw input and output streams rather than lines. init opens the connection and its input stream
 * at once, while the output stream is opened lazily on first request. close releases all three and
 * nulls them. The URL doubles as the serialized form: ToString returns it and fromString reopens a
 * connection from it.
 */
using System;
using pelvabex.gps;
using pelvabex.util;
using shared.valderen.io;
using javax.microedition.io;
using javax.bluetooth;
using pelvabex.apps.common;
using shared.valderen.util;

namespace pelvabex.bluetooth
{
  public class BtGpsReader : java.lang.ObjectJava, IGpsReader, IMySerialize
  {
    public string mConnectionUrl = null;
    public StreamConnection mConnection = null;
    public java.io.InputStream mInputStream = null;
    public java.io.OutputStream mOutputStream = null;

    private void initMembers()
    {
      mInputStream = null;
      mOutputStream = null;
    }

    public BtGpsReader()
    {
      initMembers();
    }

    public BtGpsReader(string bluetooth_connection_url)
    {
      initMembers();

      init(bluetooth_connection_url);
    }

    public virtual void init(string bluetooth_connection_url)
    {
      this.mConnectionUrl = bluetooth_connection_url;

      mConnection = null;
      try
      {
        // Any failure is logged together with the URL and rethrown, leaving mConnection null.
        mConnection = (StreamConnection)Connector.open(mConnectionUrl);
      }
      catch (System.Exception e)
      {
        Log.logErrorNoUi("BtGpsReader- open failed! Url:\"" + mConnectionUrl + "\"", e);
        throw e;
      }

      try
      {
        mInputStream = mConnection.openInputStream();
      }
      catch (System.Exception e)
      {
        Log.logErrorNoUi("BtGpsReader- openInputStream() failed! (" + mConnectionUrl + ")", e);
        // Closes the connection that did open before rethrowing, so a failed input stream does not
        // leave it held open.
        if (mConnection != null) { mConnection.close(); }
        throw e;
      }
    }

    public virtual void close()
    {
      // Each resource is closed in its own try, so a failure on one still lets the others close;
      // errors are ignored.
      try
      {
        if (mInputStream != null) { mInputStream.close(); }
      }
      catch (System.Exception)
      {
      }

      try
      {
        if (mOutputStream != null) { mOutputStream.close(); }
      }
      catch (System.Exception)
      {
      }

      try
      {
        if (mConnection != null) { mConnection.close(); }
      }
      catch (System.Exception)
      {
      }

      mOutputStream = null;
      mInputStream = null;
      mConnection = null;

      Application.gc();
    }

    public virtual string readLine()
    {
      // Callers are expected to check supportLines and read from getInputStream directly.
      return null; // no line support!
    }

    public virtual bool supportLines()
    {
      return false; // no line support!
    }

    public virtual java.io.InputStream getInputStream()
    {
      return mInputStream;
    }

    public virtual java.io.OutputStream getOutputStream()
    {
      lock (this)
      {
        // Opened on first use under the lock, so concurrent callers share one stream. This needs
        // an open connection: init must have succeeded and close must not have run yet.
        if (mOutputStream == null)
        {
          mOutputStream = mConnection.openOutputStream();
        }
        return mOutputStream;
      }
    }

    public override string ToString()
    {
      return mConnectionUrl;
    }

    public virtual void fromString(string str)
    {
      // Reopens through init; a connection already held by this instance is not closed here.
      init(str);
    }

    
  }
}
