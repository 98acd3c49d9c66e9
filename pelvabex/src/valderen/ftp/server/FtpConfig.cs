/*
 * Holds the settings an FTP server is started with: port, root folder, the address to announce,
 * and folder redirects that each new session's VirtualDirectory receives. The object also serves
 * as the logger, printing a line for each message level that is switched on; warnings are on, info
 * and debug off.
 */
namespace valderen.ftp.server
{
using java.io;
using java.lang;
using java.util;

using pelvabex.util;

public class FtpConfig : java.lang.ObjectJava
{
	private void initMembers()
	{
		mLogWarn = true;
		mLogInfo = false;
		mLogDebug = false;
	}
	public string mRootDirectory;
	public int miServerPort;
	/// <summary>
	/// Address given in PASV replies; when it is null or empty, the control socket's local address
	/// is used instead.
	/// </summary>
	public string mSelfAddress;
	public FtpStatus mStatus;
	public java.util.Hashtable<string, string> mRedirects = new java.util.Hashtable<string, string>();

	public bool mLogWarn;
	public bool mLogInfo;
	public bool mLogDebug;


	public FtpConfig(int port, string rootDirectory, string selfIp) : base()
	{
		initMembers();
		miServerPort = port;
		mRootDirectory = rootDirectory;
		mSelfAddress = selfIp;
		mStatus = new FtpStatus();
	}

	/***
	 * @return FtpStatus
	 */
	public virtual FtpStatus getStatus()
	{
		return mStatus;
	}

	public virtual VirtualDirectory createVirtualDirectory()
	{
		// Redirects are copied in when the directory is built, so ones added later reach only
		// directories created afterwards.
		VirtualDirectory dir = new VirtualDirectory(mRootDirectory);
		java.util.Enumeration<string> names = mRedirects.keys();
		while (names.hasMoreElements())
		{
			string name = names.nextElement();
			dir.addRedirect(name, mRedirects.get(name));
		}
		return dir;
	}

	/// <summary>
	/// Every session then sees the folder under the given name in its root.
	/// </summary>
	public virtual void addRedirect(string name, string directory)
	{
		// A second redirect under the same name replaces the first.
		mRedirects.put(name, directory);
	}

	public virtual string getSelfAddress()
	{
		return mSelfAddress;
	}

	public virtual void setSelfAddress(string addr)
	{
		mSelfAddress = addr;
	}
	
	public virtual int getServerPort()
	{
		return miServerPort;
	}

	public virtual FtpConfig getLogger()
	{
		return this;
	}

	public virtual void info(string str)
	{
		if (mLogInfo)
		{
			System.SystemJava.out2.println("info:" + str);
		}
	}

	public virtual void warn(string str)
	{
		if (mLogWarn)
		{
			System.SystemJava.out2.println("warning:" + str);
		}
	}

	public virtual void debug(string str)
	{
		if (mLogDebug)
		{
			System.SystemJava.out2.println("debug:" + str);
		}
	}

	public virtual void warn(object e)
	{
		warn(e.ToString());
	}
}


}
