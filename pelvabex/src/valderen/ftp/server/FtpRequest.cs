namespace valderen.ftp.server
{
	/// <summary>
	/// One command line of the control connection (RFC 959): the command word, upper case, and
	/// the rest of the line after the first blank as its argument.
	/// </summary>
	public class FtpRequest : java.lang.ObjectJava
	{
		public string mLine;
		public string mCommand;
		public string mArgument;

		public FtpRequest(string line)
		{
			mLine = line.Trim();
			int blank = mLine.IndexOf(' ');
			if (blank < 0)
			{
				mCommand = mLine.ToUpperInvariant();
				mArgument = null;
			}
			else
			{
				mCommand = mLine.Substring(0, blank).ToUpperInvariant();
				mArgument = mLine.Substring(blank + 1).Trim();
				if (mArgument.Length == 0)
				{
					mArgument = null;
				}
			}
		}

		public virtual string getCommand()
		{
			return mCommand;
		}

		public virtual string getArgument()
		{
			return mArgument;
		}

		public virtual bool hasArgument()
		{
			return mArgument != null;
		}

		public virtual string getRequestLine()
		{
			return mLine;
		}
	}
}
