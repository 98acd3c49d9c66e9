/*
 * Bundles a connection with its output and input streams so all three can be released by one call.
 */
namespace shared.valderen.io {


using System;
using java.lang;
using javax.microedition.io;
using java.io;

public class InputStreamContainerImpl : ObjectJava, InputStreamContainer {
    public Connection mConnection = null;
    public OutputStream mOutputStream = null;
    public InputStream mInputStream = null;
    /// <summary>
    /// Closes output, input, then connection, each in its own try block so a null or failing one
    /// still lets the rest close; errors are discarded.
    /// </summary>
    public virtual void close() {
        try {
            if (mOutputStream != null) {
                mOutputStream.close();
            }
        }
        catch (System.Exception) {
        }
        try {
            if (mInputStream != null) {
                mInputStream.close();
            }
        }
        catch (System.Exception) {
        }
        try {
            if (mConnection != null) {
                mConnection.close();
            }
        }
        catch (System.Exception) {
        }
    }
    public virtual InputStream getInputStream() {
        return mInputStream;
    }
}
}

/* InputStreamContainerImpl*/
