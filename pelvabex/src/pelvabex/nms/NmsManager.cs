/*
 * Receives SMS push messages on one port and routes them to subclass handlers, and sends NMS
 * objects as SMS or HTTP. start registers the port with PushRegistry and then calls listen, which
 * opens the shared connection mCon and installs this object as its listener. Each arrival goes
 * through notifyIncomingMessage, then a type-specific messageReceivedHandler, then the abstract
 * notifyMessage overloads. The static This holds the most recently constructed manager, which
 * close and getInstance use.
 */
using System;
using java.lang;
using java.util;
using pelvabex.apps.common;
using pelvabex.util;
using javax.messaging;
using java.io;
using javax.microedition.io;
using shared.valderen.util;

namespace pelvabex.nms
{
	#region Summary comment
	/// <summary>
	/// Класс менеджер nms. Этот класс обрабатывает приходящие сообщения и передает их получателям.
	/// </summary>
	#endregion
	public abstract class NmsManager : ObjectJava, MessageListener, INmsReceiver, INms, INmsSender
	{
		public string DEFAULT_PORT;
		public string mNmsServerPort = null;
		public MessageConnection mCon = null;
		/// <summary>
		/// Set by every constructor call, so a second manager replaces the first one that static
		/// callers see.
		/// </summary>
		public static NmsManager This;
		public IApplication mApp;

		#region Summary cpmment
		/// <summary>
		/// Этот метод обрабатывает приходящие сообщения.
		/// </summary>
		#endregion
		public abstract bool notifyMessage(NMS nms);
		public abstract bool notifyMessage(byte[] data, string adr);

		/// <summary>
		/// Runs before the constructor copies DEFAULT_PORT into mNmsServerPort, so the port is
		/// "7500" unless a subclass changes it afterwards.
		/// </summary>
		private void initMembers()
		{
    		DEFAULT_PORT = "7500";
    		mNmsReceiver = null;
		}
		public NmsManager(IApplication app)
			: base()
		{
    		this.initMembers();
    		this.mApp = app;
			this.mNmsServerPort = DEFAULT_PORT;
			This = this;
		}
		public virtual void start()
		{
			pelvabex.nms.NmsManager.register(mNmsServerPort, mApp);
			this.listen();
		}

		/// <summary>
		/// Only closes the connection of the instance in This, clearing its listener first. Errors
		/// are logged rather than rethrown.
		/// </summary>
		public static void close()
		{
			try
			{
				if (This != null)
				{
					if (This.mCon != null)
					{
						This.mCon.setMessageListener(null);
						This.mCon.close();
						This.mCon = null;
					}
				}
			}
			catch (Exception e)
			{
				Log.println("nms " + e.ToString());
			}
		}
		public static void register(string NmsServerPort, IApplication app)
		{
			if (app is javax.microedition.midlet.MIDlet)
			{
				string[] connections = PushRegistry.listConnections(false);
				if (connections == null || connections.Length == 0)
				{
					string con = "sms://:" + NmsServerPort;
					try
					{
						PushRegistry.registerConnection(con, app.GetType().FullName, "*");
					}
					catch (Exception e)
					{
						throw new Exception("NMS" + e.ToString());
					}
				}
			}
		}
		public static void initStatic()
		{
			This = null;
		}
		public static NmsManager getInstance()
		{
			return NmsManager.This;
		}
		#region NMS Receivers

		public Vector<object> mNmsReceiver = null;

		public virtual void registerNmsReceiver(INmsReceiver nms_receiver)
		{
			if (this.mNmsReceiver == null)
			{
				this.mNmsReceiver = new Vector<object>();
			}
			this.mNmsReceiver.addElement(nms_receiver);
		}
		public virtual void unregisterNmsReceiver(INmsReceiver nms_receiver)
		{
			if (this.mNmsReceiver != null)
			{
				this.mNmsReceiver.removeElement(nms_receiver);
			}
		}
		/// <summary>
		/// Offers the message to every registered receiver, casting each element to INmsReceiver,
		/// and returns how many returned true. It returns 0 when none were ever registered.
		/// </summary>
		public virtual int processNmsReceivers(NMS nms)
		{
			Vector<object> recs = mNmsReceiver;
			if (recs == null)
			{
				return 0;
			}
			int processed = 0;
			for (int i = 0; i < recs.size(); ++i)
			{
				if (((INmsReceiver)recs.elementAt(i)).notifyMessage(nms))
				{
					processed++;
				}
			}
			return processed;
		}
		#endregion
		#region Network Listener
		#region MessageListener Members
		public virtual bool listen()
		{
			string[] connections = null;
			try
			{
				if (mCon == null)
				{
					connections = javax.microedition.io.PushRegistry.listConnections(true);
					if (connections != null)
					{
						for (int i = 0; i < connections.Length; i++)
						{
							if ((connections[i] != null) && (connections[i].IndexOf(mNmsServerPort) != -1))
							{
								mCon = (MessageConnection)Connector.open(connections[i]);
								mCon.setMessageListener(this);
								return true;
							}
						}
					}
					connections = javax.microedition.io.PushRegistry.listConnections(false);
					if (connections != null)
					{
						for (int i = 0; i < connections.Length; i++)
						{
							if ((connections[i] != null) && (connections[i].IndexOf(mNmsServerPort) != -1))
							{
								try
								{
									mCon = (MessageConnection)Connector.open(connections[i]);
								}
								catch (IOException)
								{
									// If opening the registered connection fails, it is registered
									// again for its owning MIDlet, and opening is retried once.
									string midletName = PushRegistry.getMIDlet(connections[i]);
									PushRegistry.registerConnection(connections[i], midletName, "*");
									mCon = (MessageConnection)Connector.open(connections[i]);
								}
								mCon.setMessageListener(this);
								return false;
							}
						}
					}
					mCon = (MessageConnection)Connector.open("sms://:" + mNmsServerPort);
					if (mCon != null)
					{
						mCon.setMessageListener(this);
					}
				}
			}
			catch (Exception exc)
			{
				Log.logErrorNoUi("Listen error! " + exc);
				throw exc;
			}
			return false;
		}
		public virtual void notifyIncomingMessage(MessageConnection mscon)
		{
			try
			{
				// A message that is neither text nor binary is received and then dropped.
				Message recv = mscon.receive();
				if (recv is TextMessage)
				{
					messageReceivedHandler((TextMessage)recv);
				}
				if (recv is BinaryMessage)
				{
					messageReceivedHandler((BinaryMessage)recv);
				}
			}
			catch (Exception e)
			{
				Log.logError("notifyIncomingMessage: ", e);
			}
		}
		#endregion
		public virtual int sendMessage(byte[] data, string conStr)
		{
			if (!conStr.StartsWith("sms"))
			{
				conStr = "sms://" + conStr + ":" + mNmsServerPort;
			}
			BinaryMessage msg = (BinaryMessage)mCon.newMessage("binarymessage", conStr);
			int max_size = 160;
			if (max_size > data.Length)
			{
				msg.setPayloadData(data);
				mCon.send(msg);
			}
			return 160 - data.Length;
		}
		public virtual int sendMessage(string msg, string conStr)
		{
			return this.sendMessage(msg, conStr, true);
		}
		/// <summary>
		/// Applies the same 160-character rule as the binary overload. When usePort is false, the
		/// address gets no port suffix.
		/// </summary>
		public virtual int sendMessage(string msg, string conStr, bool usePort)
		{
			if (!conStr.StartsWith("sms"))
			{
				if (usePort)
				{
					conStr = "sms://" + conStr + ":" + mNmsServerPort;
				}
				else
				{
					conStr = "sms://" + conStr;
				}
			}
			int max_size = 160;
			if (max_size > msg.Length)
			{
				TextMessage message = (TextMessage)mCon.newMessage("textmessage", conStr);
				message.setPayloadText(msg);
				mCon.send(message);
			}
			return max_size - msg.Length;
		}
		/// <summary>
		/// Chooses the HTTP, SMS or port-addressed text path from the message's flags. The HTTP
		/// path and a null address both return 0.
		/// </summary>
		public virtual int sendMessage(NMS nms)
		{
			string address = nms.getAddress();
			if (address != null)
			{
				if (nms.isHTTP())
				{
					HttpConnection http = null;
					InputStream iStrm = null;
					DataOutputStream dos = null;
					try
					{
						address = address.Trim();
						if (!address.ToLower().StartsWith("http"))
						{
							address = "http://" + address;
						}
						http = (HttpConnection)Connector.open(address);
						http.setRequestMethod("POST");
						http.setRequestProperty("NMS", "Ape@map");
						string[] headers = nms.toHttp();
						// toHttp is read as alternating header names and values.
						for(int i = 0; i<headers.Length;i+=2) {
							http.setRequestProperty(headers[i], headers[i + 1]);
						}

						iStrm = http.openInputStream();
						int ResponseCode = http.getResponseCode();
						if (ResponseCode != 200)
							throw new IOException("HTTP response code: " + ResponseCode);
					}
					catch (System.InvalidCastException)
					{
						throw new IllegalArgumentException("Not an HTTP URL");
					}
					finally
					{
						if (iStrm != null)
							iStrm.close();
						if (dos != null)
							dos.close();
						if (http != null)
							http.close();
					}
				}
				else if (nms.isSMS())
				{
					return this.sendMessage(nms.ToString(false, true), address, false);
				}
				else
				{
					return this.sendMessage(nms.ToString(false, true), address);
				}
			}
			return 0;
		}

		public static short getType(byte[] data)
		{
			return TypeUtil.getShort(0, data);
		}
		public static void setType(byte[] data, int type)
		{
			TypeUtil.setShort(0, data, type);
		}

		public virtual void messageReceivedHandler(TextMessage receivedMessage)
		{
			string from_addr = receivedMessage.getAddress();
			string text = receivedMessage.getPayloadText();
			if (from_addr != null)
			{
				from_addr = from_addr.Trim().ToLower();
				if (from_addr.StartsWith("sms://"))
				{
					int port_index = from_addr.IndexOf(":" + mNmsServerPort);
					if (port_index == -1)
					{
						from_addr = from_addr.Substring(6);
					}
					else
					{
						from_addr = from_addr.Substring(6, port_index - 6);
					}
				}
			}
			NMS nms = NMS.create(text, from_addr);
			if (nms != null)
			{
				this.notifyMessage(nms);
			}
		}

        #region bynary message reciever
        public virtual void messageReceivedHandler(BinaryMessage receivedMessage)
		       {
			string from_addr = receivedMessage.getAddress();
			byte[] data = receivedMessage.getPayloadData();
			string str = java.lang.StringJava.createString(data);
			// Payloads whose text contains "msg" are parsed as NMS messages.
			if (str.IndexOf("msg") != -1)
			{
				if (from_addr != null)
				{
					from_addr = from_addr.Trim().ToLower();
					if (from_addr.StartsWith("sms://"))
					{
						int port_index = from_addr.IndexOf(":" + mNmsServerPort);
						if (port_index == -1)
						{
							from_addr = from_addr.Substring(6);
						}
						else
						{
							from_addr = from_addr.Substring(6, port_index - 6);
						}
					}
				}
				NMS nms = NMS.create(str, from_addr);
				if (nms != null)
				{
					this.notifyMessage(nms);
				}
			}
			else
			{
				// Raw payloads are passed on with the sender address exactly as received.
				this.notifyMessage(data, from_addr);
			}
		}
        #endregion
		#endregion
	}
}
