/*
 * Background UDP listener: start launches a thread whose run opens a datagram connection on mPort
 * and passes each packet to the subclass's onDataReceived until stop clears mRunning. An error on
 * one packet is printed and the loop goes on, while an error opening the port ends the thread; the
 * connection is closed in both cases.
 */
using System;
using shared.valderen.lang;
using shared.valderen.util;
using javax.microedition.io;

namespace pelvabex.plugins.FileSync
{
	public abstract class UdpDataReceiver : java.lang.ObjectJava, java.lang.Runnable
	{
		public java.lang.Thread mThread;
		public bool mRunning;
		public int mPort;

		/// <summary>
		/// Abstract method to handle incoming data
		/// </summary>
		/// <param name="data"> data of the data to transferred </param>
		public abstract void onDataReceived(byte[] data, int datalen);

		private void initMembers()
		{
			mThread = null;
			mRunning = false;
			// Default port, replaced by the constructor argument.
			mPort = 5000;
		}

		public UdpDataReceiver(int port) : base()
		{
			initMembers();
			mPort = port;
		}

		public virtual void start()
		{
			// On restart the earlier thread is told to stop before a new one starts.
			if (mRunning)
			{
				stop();
			}

			mRunning = true;
			mThread = new java.lang.Thread(this);
			mThread.start();
		}

		public virtual void stop()
		{
			mRunning = false;
			mThread.interrupt();
		}

		public virtual bool isRunning()
		{
			return mRunning;
		}

		public virtual void run()
		{
			DatagramConnection conn = null;
			try
			{
				conn = (DatagramConnection) javax.microedition.io.Connector.open("datagram://:" + mPort);
				if (conn == null)
				{
					throw new Exception("Could not open port for incoming UDP Packets! Port: " + mPort);
				}
				// One datagram sized to the connection's maximum is reused for every packet.
				javax.microedition.io.Datagram datagram = conn.newDatagram(conn.getMaximumLength());

				// mRunning is checked only between receives, so stop takes effect once the current
				// receive returns or throws.
				while (mRunning)
				{
					try
					{
						datagram.reset();
						// receive shrinks the length to the packet's size, so restoring it stops
						// later, larger packets from being cut.
						datagram.setLength(conn.getMaximumLength());
						conn.receive(datagram);
						// Only the first getLength bytes of the buffer belong to this packet.
						onDataReceived(datagram.getData(), datagram.getLength());
					}
					catch (Exception err)
					{
						System.SystemJava.out2.println("*** ERROR1:");
						System.ExceptionEx.printStackTrace(err);
					}
				}
			}
			catch (Exception err)
			{
				System.SystemJava.out2.println("*** ERROR2:");
				System.ExceptionEx.printStackTrace(err);
			}
			finally
			{
				try
				{
					if (conn != null)
					{
						conn.close();
					}
				}
				catch (Exception)
				{
				}
			}

			System.SystemJava.out2.println("Stopped Waiting.");
		}
	}
}
