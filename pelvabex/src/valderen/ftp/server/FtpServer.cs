using java.lang;
using javax.microedition.io;

namespace valderen.ftp.server
{
	/// <summary>
	/// The FTP server: listens on the port of its FtpConfig and runs one FtpConnection thread for
	/// each client, serving the config's root folder. Subclasses hear of the listening socket,
	/// of a listener that failed and of each file about to be sent.
	/// </summary>
	public class FtpServer : ObjectJava, Runnable
	{
		public FtpConfig mConfig;
		public ServerSocketConnection mServerSocket;
		public Thread mThread;
		public bool mbStopRequest;
		public java.util.Vector<FtpConnection> mConnections = new java.util.Vector<FtpConnection>();

		/// <summary>
		/// Opens the port and accepts clients on a thread of its own.
		/// </summary>
		public virtual void startAsync(FtpConfig config)
		{
			mConfig = config;
			mbStopRequest = false;
			mThread = new Thread(this);
			mThread.start();
		}

		public virtual void run()
		{
			try
			{
				mServerSocket = createServerSocket(mConfig.getServerPort());
				mConfig.getLogger().info("FTP server on " + getLocalAddress() + ":" + mServerSocket.getLocalPort());
				onServerSocketCreated();
				while (!mbStopRequest)
				{
					SocketConnection soc = (SocketConnection)mServerSocket.acceptAndOpen();
					FtpConnection connection = new FtpConnection(this, mConfig, soc);
					lock (mConnections)
					{
						mConnections.addElement(connection);
					}
					new Thread(connection).start();
				}
			}
			catch (System.Exception e)
			{
				if (!mbStopRequest)
				{
					mConfig.getLogger().warn((object)e);
					onListenerError(e);
				}
			}
		}

		/// <summary>
		/// Closes the listening socket and every session.
		/// </summary>
		public virtual void stop()
		{
			mbStopRequest = true;
			if (mServerSocket != null)
			{
				try
				{
					mServerSocket.close();
				}
				catch (System.Exception e)
				{
					mConfig.getLogger().warn((object)e);
				}
				mServerSocket = null;
			}
			lock (mConnections)
			{
				for (int i = 0; i < mConnections.size(); i++)
				{
					mConnections.elementAt(i).stop();
				}
				mConnections.removeAllElements();
			}
		}

		/// <summary>
		/// The address clients reach the server at: the config's own address if it names one,
		/// else the one the listening socket is bound to.
		/// </summary>
		public virtual string getLocalAddress()
		{
			string address = mConfig.getSelfAddress();
			if (address != null && address.Length > 0)
			{
				return address;
			}
			return mServerSocket.getLocalAddress();
		}

		public virtual void onServerSocketCreated()
		{
		}

		public virtual void onListenerError(System.Exception e)
		{
		}

		/// <summary>
		/// Called with the absolute name of a file before it is sent to a client.
		/// </summary>
		public virtual void onBeforeRetr(string filename)
		{
		}

		/// <summary>
		/// A listening socket on the port; throws when the port cannot be bound.
		/// </summary>
		public static ServerSocketConnection createServerSocket(int port)
		{
			ServerSocketConnection soc = (ServerSocketConnection)Connector.open("socket://:" + port);
			soc.getLocalPort();
			return soc;
		}

		public static SocketConnection createClientSocket(string address, int port)
		{
			return (SocketConnection)Connector.open("socket://" + address + ":" + port);
		}
	}
}
