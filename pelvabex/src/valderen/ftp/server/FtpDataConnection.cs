/*
 * Manages the data channel of one FTP session in active or passive mode. A PORT command records
 * the client's address and port; a PASV command opens a listening socket on a port taken from a
 * shared, falling counter. getDataSocket then either connects out or blocks accepting a client,
 * depending on which mode was set last. Each mode switch first closes any open data and listening
 * sockets, and dispose does the same.
 */
using javax.microedition.io;
using java.lang;

namespace valderen.ftp.server
{
	 public class FtpDataConnection : java.lang.ObjectJava
	 {
	   /// <summary>
	   /// Shared by all connections and only decremented under a class-wide lock, so each call to
	   /// getPassivePort gets a new value: 60000, then 59999, and so on.
	   /// </summary>
	   public static int nextPassivePort = 60000;
	 
	   public FtpConfig mConfig;
	   public SocketConnection mDataSoc;
	   public ServerSocketConnection mServSoc;
	   /// <summary>
	   /// A port stored here is reused by later PASV commands; it is cleared only after a failed
	   /// bind so the next attempt draws a fresh one.
	   /// </summary>
	   public int mServSocPort;
	 
	   public string mAddress;
	   public int miPort;
	   public bool mbPort;
	   public bool mbPasv;
	 
	   private void initMembers() {
	     mConfig = null;
	     mDataSoc = null;
	     mServSoc = null;
	     mServSocPort = 0;
	 
	     mAddress = null;
	     miPort = 0;
	     mbPort = false;
	     mbPasv = false;
	   }
	 
	   public FtpDataConnection(FtpConfig cfg) {
	     initMembers();
	     mConfig = cfg;
	   }
	 
	   /// <summary>
	   /// Close errors are logged and swallowed, and each field is nulled either way, so a second
	   /// call does nothing.
	   /// </summary>
	   public virtual void closeDataSocket() {
	     if (mDataSoc != null) {
	       try {
	         mDataSoc.close();
	       }
	       catch (System.Exception ex) {
	         mConfig.getLogger().warn(ex);
	       }
	       mDataSoc = null;
	     }
	     if (mServSoc != null) {
	       try {
	         mServSoc.close();
	       }
	       catch (System.Exception ex) {
	         mConfig.getLogger().warn(ex);
	       }
	       mServSoc = null;
	     }
	   }
	 
	   public virtual void setPortCommand(string addr, int port) {
	     closeDataSocket();
	     mbPort = true;
	     mbPasv = false;
	     mAddress = addr;
	     miPort = port;
	   }
	 
	   public virtual bool setPasvCommand() {
	     bool result = false;
	     closeDataSocket();
	     try {
	       //Find availablilePort
                    int i;
                    int num = 20; //up to 20 times try
                    // Tries up to 20 ports; on attempts 0 to 18 a failure clears the port and
                    // loops, and on attempt 19 the exception is rethrown to the outer handler,
                    // which logs it and returns false.
                    for (i = 0; i < num; i++)
                    {
                        try
                        {
                            if (mServSocPort == 0)
                            {
		           mServSocPort = getPassivePort();
		         mConfig.getLogger().debug("SocketPort: " + mServSocPort);
	           }
	           int port = mServSocPort;
		         mConfig.getLogger().debug("Before-CreatePassive Socket:" + port);
		         mServSoc = FtpServer.createServerSocket(port);
		         break;
	         }
	         catch (System.Exception ex) {
	           if (i > num -2)
	             throw ex;
	           mServSocPort = 0;
	         }
	       }
	       // Reads the bound port back from the socket rather than trusting the requested one.
	       miPort = mServSoc.getLocalPort();
	       mConfig.getLogger().info("After-CreatePassive Socket:" + miPort);
	       mbPort = false;
	       mbPasv = true;
	       result = true;
	     }
	     catch (System.Exception ex) {
	       mServSoc = null;
	       mConfig.getLogger().warn(ex);
	     }
	     return result;
	   }
	 
	   public virtual int getPort() {
	     return miPort;
	   }

	   /// <summary>
	   /// In passive mode this blocks until a client connects; any error is logged and yields null,
	   /// and with neither mode set the current field is returned as it is.
	   /// </summary>
	   public virtual SocketConnection getDataSocket() {
	     try {
	       if (mbPort) {
	         mDataSoc = FtpServer.createClientSocket(mAddress, miPort);
	       }
	       else if (mbPasv) {
	         mConfig.getLogger().debug("Before Accept");
	         mDataSoc = (SocketConnection)mServSoc.acceptAndOpen();
	         mConfig.getLogger().debug("After Accept");
	       }
	     }
	     catch (System.Exception ex) {
	       mConfig.getLogger().warn(ex);
	       mDataSoc = null;
	     }
	     return mDataSoc;
	   }
	 
	   public virtual int getPassivePort() {
	     lock (typeof(FtpDataConnection)) {
	       int result = nextPassivePort;
	       nextPassivePort--;
	       return result;
       }
	   }
	 
	   public virtual void dispose() {
	     closeDataSocket();
	   } 
	}
}
