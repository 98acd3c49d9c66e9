/*
 * Keeps a plain-text log of license messages in the application's "app" directory. storeMessage
 * hands the text to a FileIo__1, whose process override writes one time-stamped "MESSAGE(...)"
 * line. getAllMessages reads the file back and regroups its lines into HTML-separated blocks, each
 * starting at such a header line. Both methods catch every exception and only log it, so callers
 * never see a failure thrown.
 */
using System;
using pelvabex.apps.common;
using pelvabex.license.product;
using pelvabex.license;
using shared.valderen.io;
using shared.valderen.license;
using shared.valderen.lang;
using shared.valderen.services;
using shared.valderen.util;
using shared.valderen.web;
using shared.valderen.web.dto;
using pelvabex.io;

namespace pelvabex.license
{
public class LicenseMessages : java.lang.ObjectJava
{
	public static void storeMessage(String message)
	{
		try {
			// The 515 flag is passed to the FileIo base constructor as is, and the line itself is
			// written by FileIo__1's three-argument process override.
			new FileIo__1(getLicenseMessageFile(), 515, message).process();
		} catch (System.Exception e) {
			Log.logErrorNoUi("storeMessage failed! \"" + message + "\"", e);
		}
	}

	public static string getAllMessages()
	{
		try {
			string file = LicenseMessages.getLicenseMessageFile();
			if (!FileIo.exists(file)) {
				return "Keine Nachrichten vorhanden.";
			}
			java.util.Vector<string> lines = FileIo.file2LinesFromEnd(file, -1);
			int start = lines.size();
			java.lang.StringBuffer ret = new java.lang.StringBuffer();
			java.lang.StringBuffer curBuffer = new java.lang.StringBuffer();
			// Walks backwards and prepends each line to curBuffer, so a block comes out in file
			// order once its "MESSAGE(" header is reached. Lines before the lowest-indexed header
			// never meet a header and are dropped. For example, [M1, x, M2] yields "M2" and then
			// "M1, x".
			for (int i = start - 1;i >= 0;--i) {
				string line = lines.elementAt(i);
				curBuffer.insert(0, line + "<br>\n");
				if (line.startsWith("MESSAGE(")) {
					ret.append(curBuffer.ToString());
					ret.append("<br>\n");
					curBuffer = new java.lang.StringBuffer();
				}
			}
			return ret.ToString();
		} catch (System.Exception t) {
			Log.logErrorNoUi("Fehler beim lesen der Lizenz Lizenz-Nachrichten", t);
			// A read error becomes the returned text, so the caller shows the error in place of
			// the messages.
			return "Fehler beim lesen der Lizenz Lizenz-Nachrichten \"" + (t).getMessage() + "\"";
		}
	}

	public static string getLicenseMessageFile()
	{
		return FileIo.combinePath(Application.getInstance().getDirectory("app"), "licensemessages.txt");
	}

	public class FileIo__1 : FileIo
	{
		private string message_xx_f;

		public FileIo__1(string p0, string message) : base(p0)
		{
			message_xx_f = message;
		}

		public FileIo__1(string p0, int p1, string message) : base(p0, p1)
		{
			message_xx_f = message;
		}

		public FileIo__1(string p0, int p1, int p2, string message) : base(p0, p1, p2)
		{
			this.message_xx_f = message;
		}

		public FileIo__1(string p0, int p1, object p2, string message) : base(p0, p1, p2)
		{
			this.message_xx_f = message;
		}

		public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
		{
			// Only the output stream is used. A message containing line breaks spans several file
			// lines, which getAllMessages rejoins under this header.
			java.io.PrintStream ps = new java.io.PrintStream(os);
			string toLog = "MESSAGE(" + DateHelper.date2string(new java.util.Date()) + ") - " + this.message_xx_f;
			ps.println(toLog);
			ps.flush();
		}
	}

	public class FileIo__2 : FileIo
	{
		private string message_xx_f;

		public FileIo__2(string p0, string message) : base(p0)
		{
			message_xx_f = message;
		}

		public FileIo__2(string p0, int p1, string message) : base(p0, p1)
		{
			message_xx_f = message;
		}

		public FileIo__2(string p0, int p1, int p2, string message) : base(p0, p1, p2)
		{
			this.message_xx_f = message;
		}

		public FileIo__2(string p0, int p1, object p2, string message) : base(p0, p1, p2)
		{
			this.message_xx_f = message;
		}

		public override void process(java.io.InputStream istream, java.io.OutputStream os, object context)
		{
			java.io.PrintStream ps = new java.io.PrintStream(os);
			string toLog = "MESSAGE(" + DateHelper.date2string(new java.util.Date()) + ") - " + this.message_xx_f;
			ps.println(toLog);
			ps.flush();
		}
	}
}

}
