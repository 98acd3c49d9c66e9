namespace valderen.ftp.server
{
	/// <summary>
	/// The reply texts of the server. A reply is the three-digit code, a blank, the text of the
	/// code and CRLF; "{0}", "{1}", ... in the text stand for the given arguments, "{cmd}" for the
	/// command of the request.
	/// </summary>
	public class FtpStatus : java.lang.ObjectJava
	{
		public virtual string getResponse(int code, FtpRequest request, string[] args)
		{
			string text = getMessage(code);
			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					text = text.Replace("{" + i + "}", args[i]);
				}
			}
			text = text.Replace("{cmd}", request == null ? "" : request.getCommand());
			return code + " " + text + "\r\n";
		}

		public virtual string getMessage(int code)
		{
			switch (code)
			{
				case 150: return "Opening data connection for {0}.";
				case 200: return "Command {cmd} okay.";
				case 211: return "No features.";
				case 213: return "{0}";
				case 215: return "UNIX Type: L8";
				case 220: return "Service ready for new user.";
				case 221: return "Goodbye.";
				case 226: return "Transfer complete.";
				case 227: return "Entering Passive Mode ({0}).";
				case 230: return "User logged in, proceed.";
				case 250: return "Requested file action okay, completed.";
				case 257: return "\"{0}\" {1}.";
				case 331: return "User name okay, need password.";
				case 350: return "Restarting at {0}. Send STORE or RETRIEVE.";
				case 425: return "Can't open data connection.";
				case 426: return "Connection closed; transfer aborted.";
				case 450: return "Requested file action not taken.";
				case 500: return "Syntax error, command {cmd} unrecognized.";
				case 501: return "Syntax error in parameters or arguments.";
				case 502: return "Command {cmd} not implemented.";
				case 550: return "Requested action not taken: {0}.";
				case 553: return "Requested action not taken: file name not allowed.";
				default: return "";
			}
		}
	}
}
