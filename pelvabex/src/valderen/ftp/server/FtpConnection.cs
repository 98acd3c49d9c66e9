/*
 * Each command line reaches executeCommandByName, which answers directly or hands it to a do
 * method; replies go through reply, which fills the status text for the code. Transfers take a
 * data connection set up by an earlier PASV or PORT. REST leaves an offset in mRestartOffset that
 * only the following RETR uses. File commands open a FileConnection through the session's
 * VirtualDirectory and close it in a finally block, so it is closed on every return path.
 */
using java.io;
using javax.microedition.io;
using javax.microedition.io.file;

namespace valderen.ftp.server
{
	/// <summary>
	/// One client session of the FtpServer: carries out the commands of RFC 959 that FTP
	/// clients send to move files (log-in, folders, passive and active data connections, LIST,
	/// RETR with restart, STOR, APPE, MKD, RMD, DELE). Everyone is let in; the session sees
	/// the folder tree of its VirtualDirectory. MKD of a folder that exists succeeds, as the
	/// desktop's client creates each folder of a path before it uploads into it.
	/// </summary>
	public class FtpConnection : BaseFtpConnection
	{
		public FtpServer mServer;

		/// <summary>Offset set by REST for the next RETR.</summary>
		public long mRestartOffset;

		public FtpConnection(FtpServer server, FtpConfig ftpConfig, SocketConnection soc) : base(ftpConfig, soc)
		{
			mServer = server;
		}

		public override void executeCommandByName(string command_name, FtpRequest request, FtpWriter writer)
		{
			string arg = request.getArgument();
			switch (command_name)
			{
				// USER is answered with 331 so the client sends PASS next.
				case "USER":
					reply(writer, 331, request);
					break;
				case "PASS":
					reply(writer, 230, request);
					break;
				case "SYST":
					reply(writer, 215, request);
					break;
				case "NOOP":
				case "TYPE":
				case "MODE":
				case "STRU":
					reply(writer, 200, request);
					break;
				case "PWD":
				case "XPWD":
					reply(writer, 257, request, mVirtualDirectory.getCurrentDirectory(), "is current directory");
					break;
				case "CWD":
				case "XCWD":
					reply(writer, mVirtualDirectory.changeDirectory(arg) ? 250 : 550, request, arg);
					break;
				case "CDUP":
				case "XCUP":
					reply(writer, mVirtualDirectory.changeDirectory("..") ? 250 : 550, request, "..");
					break;
				case "PASV":
					doPASV(request, writer);
					break;
				case "PORT":
					doPORT(request, writer);
					break;
				case "LIST":
				case "NLST":
					doLIST(request, writer);
					break;
				case "REST":
					doREST(request, writer);
					break;
				case "RETR":
					doRETR(request, writer);
					break;
				case "STOR":
				case "APPE":
					doSTOR(request, writer, command_name.Equals("APPE"));
					break;
				case "MKD":
				case "XMKD":
					doMKD(request, writer);
					break;
				case "RMD":
				case "XRMD":
				case "DELE":
					doDELE(request, writer);
					break;
				case "QUIT":
					reply(writer, 221, request);
					mbStopRequest = true;
					break;
				default:
					// Any command not listed gets 502, not implemented.
					reply(writer, 502, request);
					break;
			}
		}

		public virtual void reply(FtpWriter writer, int code, FtpRequest request, params string[] args)
		{
			writer.write(mFtpStatus.getResponse(code, request, args));
		}

		public virtual void doPASV(FtpRequest request, FtpWriter writer)
		{
			// When setPasvCommand returns false, the client gets 425 and no address.
			if (!mDataConnection.setPasvCommand())
			{
				reply(writer, 425, request);
				return;
			}
			string address = mConfig.getSelfAddress();
			if (address == null || address.Length == 0)
			{
				address = mControlSocket.getLocalAddress();
			}
			int port = mDataConnection.getPort();
			// The address's dots become commas and the port is split into high and low byte: port
			// 5001 is sent as ...,19,137, since 19 * 256 + 137 = 5001.
			reply(writer, 227, request, address.Replace('.', ',') + "," + (port >> 8) + "," + (port & 0xff));
		}

		public virtual void doPORT(FtpRequest request, FtpWriter writer)
		{
			string[] parts = request.hasArgument() ? request.getArgument().Split(',') : new string[0];
			if (parts.Length != 6)
			{
				reply(writer, 501, request);
				return;
			}
			string address = parts[0] + "." + parts[1] + "." + parts[2] + "." + parts[3];
			// The six parts are four address bytes and the port's high and low byte, so
			// "...,19,137" names port 5001.
			int port = int.Parse(parts[4]) * 256 + int.Parse(parts[5]);
			mDataConnection.setPortCommand(address, port);
			reply(writer, 200, request);
		}

		public virtual void doLIST(FtpRequest request, FtpWriter writer)
		{
			// The 150 goes out before the data socket is taken, so a missing data connection is
			// answered with 150 and then 425.
			reply(writer, 150, request, "file list");
			SocketConnection data = mDataConnection.getDataSocket();
			if (data == null)
			{
				reply(writer, 425, request);
				return;
			}
			bool found;
			try
			{
				OutputStreamWriter output = new OutputStreamWriter(data.openOutputStream(), "UTF-8");
				found = mVirtualDirectory.printList(request.getArgument(), output);
				output.close();
			}
			finally
			{
				// The data socket is closed even when writing the list throws.
				mDataConnection.closeDataSocket();
			}
			// 226 when printList reports success, else 550.
			reply(writer, found ? 226 : 550, request, request.getArgument());
		}

		public virtual void doREST(FtpRequest request, FtpWriter writer)
		{
			long offset;
			if (!request.hasArgument() || !long.TryParse(request.getArgument(), out offset) || offset < 0)
			{
				reply(writer, 501, request);
				return;
			}
			mRestartOffset = offset;
			reply(writer, 350, request, request.getArgument());
		}

		public virtual void doRETR(FtpRequest request, FtpWriter writer)
		{
			long offset = mRestartOffset;
			// Cleared before anything else, so a REST offset serves only the very next RETR, even
			// one that fails.
			mRestartOffset = 0;
			string name = request.getArgument();
			if (name == null)
			{
				reply(writer, 501, request);
				return;
			}
			// The server hears the absolute path before the file is opened.
			mServer.onBeforeRetr(mVirtualDirectory.getAbsoluteName(name));
			FileConnection fc = mVirtualDirectory.openFile(name);
			try
			{
				if (!fc.exists() || fc.isDirectory())
				{
					reply(writer, 550, request, name);
					return;
				}
				InputStream input = fc.openInputStream();
				try
				{
					// Bytes before the REST offset are skipped, so a download resumes there; with
					// no REST the offset is 0.
					input.skip(offset);
					transfer(request, writer, input, null);
				}
				finally
				{
					IoUtils.close(input);
				}
			}
			finally
			{
				fc.close();
			}
		}

		/// <summary>
		/// STOR writes the file anew; APPE adds to the end of an existing one.
		/// </summary>
		public virtual void doSTOR(FtpRequest request, FtpWriter writer, bool append)
		{
			string name = request.getArgument();
			if (name == null)
			{
				reply(writer, 501, request);
				return;
			}
			FileConnection fc = mVirtualDirectory.openFile(name);
			try
			{
				// A folder of that name cannot be overwritten and is answered with 553.
				if (fc.exists() && fc.isDirectory())
				{
					reply(writer, 553, request);
					return;
				}
				if (fc.exists() && !append)
				{
					fc.delete();
				}
				if (!fc.exists())
				{
					fc.create();
				}
				// The write starts at the current file size when appending, and at 0 for a fresh
				// file.
				OutputStream output = fc.openOutputStream(append ? fc.fileSize() : 0);
				try
				{
					transfer(request, writer, null, output);
				}
				finally
				{
					IoUtils.close(output);
				}
			}
			finally
			{
				fc.close();
			}
		}

		public virtual void doMKD(FtpRequest request, FtpWriter writer)
		{
			string name = request.getArgument();
			FileConnection fc = mVirtualDirectory.openFile(name);
			string done = "created";
			try
			{
				if (name == null || (fc.exists() && !fc.isDirectory()))
				{
					reply(writer, 550, request, name);
					return;
				}
				if (fc.exists())
				{
					// An existing folder still gets 257, with "exists" in place of "created".
					done = "exists";
				}
				else
				{
					fc.mkdir();
				}
			}
			finally
			{
				fc.close();
			}
			reply(writer, 257, request, mVirtualDirectory.getAbsoluteName(name), done);
		}

		/// <summary>
		/// DELE removes a file, RMD an empty folder.
		/// </summary>
		public virtual void doDELE(FtpRequest request, FtpWriter writer)
		{
			string name = request.getArgument();
			FileConnection fc = mVirtualDirectory.openFile(name);
			try
			{
				bool folderCommand = !request.getCommand().Equals("DELE");
				// The object found must match the command: DELE on a folder or RMD on a file gets
				// 550.
				if (name == null || !fc.exists() || fc.isDirectory() != folderCommand)
				{
					reply(writer, 550, request, name);
					return;
				}
				fc.delete();
			}
			finally
			{
				fc.close();
			}
			reply(writer, 250, request);
		}

		/// <summary>
		/// Moves the bytes of input to the data connection, or the bytes coming from it to output,
		/// between the 150 and the 226 reply.
		/// </summary>
		public virtual void transfer(FtpRequest request, FtpWriter writer, InputStream input, OutputStream output)
		{
			reply(writer, 150, request, request.getArgument());
			SocketConnection data = mDataConnection.getDataSocket();
			if (data == null)
			{
				reply(writer, 425, request);
				return;
			}
			try
			{
				// With input given, the file is sent to the client (RETR); otherwise the data
				// socket is read into output (STOR or APPE).
				InputStream from = input != null ? input : data.openInputStream();
				OutputStream to = input != null ? data.openOutputStream() : output;
				byte[] buf = new byte[8192];
				int n;
				while ((n = from.read(buf)) != -1)
				{
					to.write(buf, 0, n);
					// Each chunk's byte count is reported to dataTransferred.
					dataTransferred(n);
				}
				to.flush();
				if (input != null)
				{
					// On sending, the stream opened here on the data socket is closed here; on
					// receiving, output belongs to the caller, which closes it.
					to.close();
				}
			}
			catch (System.Exception)
			{
				// Any failure while copying closes the data connection and answers 426 instead of
				// 226.
				mDataConnection.closeDataSocket();
				reply(writer, 426, request);
				return;
			}
			mDataConnection.closeDataSocket();
			reply(writer, 226, request);
		}
	}
}
