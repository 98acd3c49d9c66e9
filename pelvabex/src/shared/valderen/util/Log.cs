/*
 * Static logging that writes timestamped error and info lines to the platform output and a log
 * file, and shows error alerts while interactive. println sends each line to Platform.Instance
 * and, when no stream is open, opens mLogFileName through requestOpenLogFileInternal. The file is
 * opened for appending after getConnection has moved an oversized file to a .bak backup. Before a
 * file name is set, printlnCached buffers lines in cache, and setLogFile flushes them. A separate
 * NMEA stream is managed by setNmeaLogFile. LogMailTask gathers the log tail, properties and extra
 * files for the mail service.
 */
using System;
using java.io;
using java.lang;
using java.util;
using javax.microedition.io;
using javax.microedition.io.file;
using javax.microedition.lcdui;
using valderen.microedition.lcdui;
using valderen.platform;
using valderen.util;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.services;
using File = System.IO;
using Executor = pelvabex.util.Executor;
using FileIo = pelvabex.io.FileIo;

namespace shared.valderen.util
{
	/// <summary> Logging class<br> Sample:<br> public void run() { try { java.io.PrintStream
	/// ps = new java.io.PrintStream(Connector.openOutputStream("file:///c:/foo.log"));
	/// Log.setLogStream(ps); } catch (Exception e) { Log.logError("Cannot open my
	/// logfile, will use System.out2.  Exception was: " + e.toString()); } } </summary>
	/// <deprecated>-> change to Log4j
	/// 
	/// </deprecated>
	public class Log:ObjectJava
	{
		
		/// <summary>Timing traces (written through logError) are off.</summary>
		public const bool LOG = false;

		/// <summary>verbose level small </summary>
		public const int VL_BASE = 10;
		
		/// <summary>verbose level high </summary>
		public const int VL_DETAILED = 30;
	
		/// <summary>verbose level very high </summary>
		public const int VL_VERY_DETAILED = 70;
		
		/// <summary>
		/// Path of the log file. Null disables file logging and makes printlnCached buffer instead.
		/// </summary>
		public static System.String mLogFileName = null;
		
		/// <summary> The log writes all output in this stream
		/// </summary>
		public static java.io.PrintStream mLogStream = SystemJava.out2;
		
		/// <summary>
		/// When true, the logError variants also show an alert.
		/// </summary>
		public static bool mInteractive = true;
		
		/// <summary>
		/// logInfo writes only levels up to this value. 31 admits VL_BASE and VL_DETAILED but not
		/// VL_VERY_DETAILED.
		/// </summary>
		public static int mVerboseLevel = 31;
		
		/// <summary>
		/// Connections behind the log and NMEA streams, kept so close and setNmeaLogFile can close
		/// them.
		/// </summary>
		public static FileConnection mFc = null;
		public static FileConnection mNmeaFc = null;
		public static PrintStream mNmeaLogStream = null;

		/// <summary>
		/// Guards the lazy opening of the log file.
		/// </summary>
		public static object mMutex = new object();

		/// <summary>
		/// Size in bytes above which getConnection rotates the existing file to its .bak name.
		/// </summary>
		public const int BACKUP_FILE_SIZE = 4096000;

		// zip all these files and add to mail as attachment.
		public static System.String[] AdditionalFiles2Attach = new String[]{"nmea.txt", "app.state"};

		public interface IExternalLogHandler
		{
			/// <summary>
			/// called before log is saved
			/// </summary>
			/// <param name="message"></param>
			/// <param name="throwable"></param>
			/// <returns>return true if message is handled otherwise android logging is used.</returns>
			bool onLogError(String message, System.Exception throwable);
		}

		/// <summary>
		/// When set, it is consulted first on every logErrorNoUi call. Returning true skips the
		/// written line, but logError's alert still shows.
		/// </summary>
		public static IExternalLogHandler mExternalLogHandler;
		
		public static void  setInteractive(bool f)
		{
			mInteractive = f;
		}
		
		public static void  setLogStream(java.io.OutputStream out2)
		{
			mLogStream = new PrintStream(out2);
		}
		

		/// <summary>
		/// Lines buffered by printlnCached until a log file name is known.
		/// </summary>
		public static StringBuffer cache;
		
		/// <summary>
		/// Clearing mLogStream makes the next println open the file, and flushing the cache does
		/// that at once. With null, file logging stops and cached lines reach only the platform
		/// output.
		/// </summary>
		public static void  setLogFile(System.String file_name)
		{
			mLogFileName = file_name;
			mLogStream = null;

			if (cache != null)
			{
				Log.println(cache.ToString());
				cache = null;
			}
		}

		public static void
		setmExternalLogHandler(
			IExternalLogHandler logHandler)
		{
			mExternalLogHandler = logHandler;
		}
		
		public static String
		getBackupFile(String file_name)
		{
			// Cuts at the first dot, so "app.log" becomes "app.bak". A name without a dot, or
			// starting with one, gets ".bak" appended, so ".log" becomes ".log.bak".
			int idx = file_name.IndexOf('.');
            if (idx <= 0)
            {
                return file_name + ".bak";
            }
            return file_name.Substring(0, idx) + ".bak";
		}
		
		/// <summary> opens the file, a file that grew too large is moved to a backup file first.
		/// 
		/// </summary>
		/// <param name="file_name">
		/// </param>
		/// <returns>
		/// </returns>
		public static FileConnection getConnection(System.String file_name)
		{
			
			// Opens the file read/write and creates it if missing. An existing file over
			// BACKUP_FILE_SIZE replaces any older backup and is renamed, then a fresh file is
			// created under the original name. Errors during rotation are swallowed.
			FileConnection fc = (FileConnection) Connector.open(file_name, Connector.READ_WRITE);
			if (!fc.exists())
				fc.create();
			else
			{
				
				// remove this file, we do not want that.
				if (fc.fileSize() > BACKUP_FILE_SIZE)
				{
					
					FileConnection backup = (FileConnection) Connector.open(getBackupFile(file_name), Connector.READ_WRITE);
					
					try
					{
						if (backup.exists())
						{
							backup.delete();
							backup.close();
						}
						
						// rename takes a bare name, so the backup name is derived from
						// fc.getName() rather than from the full URL used to open the backup
						// above.
						fc.rename(getBackupFile(fc.getName()));
						fc.close();
						
						fc = (FileConnection) Connector.open(file_name, Connector.READ_WRITE);
						if (!fc.exists())
							fc.create();
					}
					catch (System.Exception)
					{
					}
				}
			}
			
			return fc;
		}
		
		/// <summary>
		/// The unlocked checks skip the lock in the common case, and the recheck under mMutex stops
		/// two threads from opening the file twice. The stream is opened at the current file size,
		/// so new lines are appended.
		/// </summary>
		public static void  requestOpenLogFileInternal()
		{
			if (mLogStream != null)
				return ;
			if (mLogFileName == null)
				return ;

			lock (mMutex)
			{
				if (mLogStream != null)
					return ;
				System.String logFile = mLogFileName;
				
				try
				{
					mFc = getConnection(logFile);
					
					setLogStream(mFc.openOutputStream(mFc.fileSize()));
				}
				catch (System.Exception e)
				{
					// Failure is shown as an alert instead of thrown, and println keeps writing to
					// the platform output only.
					showInfo("ERROR", "setLogFile: " + e + "(" + logFile + ") bitte die SD-Card entfernen und wieder akivieren und die App restarten.");
				}
			}
		}
		
		/// <summary>
		/// Closes any current NMEA stream and connection, ignoring close errors, then opens the new
		/// file for appending. Null turns NMEA logging off, which isNmeaLog and logInfoIfNmea
		/// observe.
		/// </summary>
		public static void  setNmeaLogFile(System.String file_name)
		{
			try
			{
				if (mNmeaLogStream != null)
				{
					try
					{
						mNmeaLogStream.close();
					}
					catch (System.Exception)
					{
					}
					mNmeaLogStream = null;
				}
				if (mNmeaFc != null)
				{
					try
					{
						mNmeaFc.close();
					}
					catch (System.Exception)
					{
					}
					mNmeaFc = null;
				}
				
				if (file_name != null)
				{
					mNmeaFc = getConnection(file_name);
					mNmeaLogStream = new PrintStream(mNmeaFc.openOutputStream(mNmeaFc.fileSize()));
				}
			}
			catch (System.Exception e)
			{
				showInfo("ERROR", "setNmeaLogFile failed: " + e + "(" + file_name + ")");
			}
		}

		public static void
		printlnCached(
			String str)
		{
			if (mLogFileName == null)
			{
				if (cache == null)
				{
					cache = new StringBuffer();
				}
				cache.append(str).append("\n");
			}
			else
			{
				println(str);
			}
		}
		
		/// <summary>
		/// Each line goes to the platform output first, and the file stream is opened on demand. If
		/// the PrintStream reports an error after a write, it is closed and reopened for later
		/// lines. Every exception in this body is swallowed.
		/// </summary>
		public static void  println(System.String str)
		{
			try
			{
				Platform.Instance.println(str);
				
				if (mLogStream == null)
					requestOpenLogFileInternal();
				
				if (mLogStream != null)
				{
					mLogStream.println(str);
					mLogStream.flush();
				}
				
				if (mLogStream != null && mLogStream.checkError())
				{
					close(false);
					requestOpenLogFileInternal();
				}
			}
			catch (System.Exception)
			{
			}
		}
		
		/// <summary>
		/// Builds the mail body from license messages, build info, navigation info and the last 200
		/// log lines. On Android, lines are separated by "&lt;br&gt;\n". close(false) first
		/// releases the log file so it can be read, and the next println reopens it. Read errors
		/// are appended as text.
		/// </summary>
		public static string
		getLogContent(
		String licenseMessages,
		String buildInfo,
		String navbrInfoStr)
		{
			String brLn = "\n";
			if (Platform.Instance.isAndroid())
			{
				brLn = "<br>\n";
			}

			StringBuffer sb = new StringBuffer();
			
			sb.append("------------- Lizenz Nachrichten -------------");
			sb.append(brLn);
			sb.append(licenseMessages);
			sb.append(brLn);
			
			sb.append("------------- Fehler Informationen -------------");
			sb.append(brLn);
			sb.append(buildInfo);
			
			try
			{
				sb.append(navbrInfoStr);
			}
			catch (System.Exception e)
			{
				sb.append("getNavbrInfoString(..) failed! " + e);
			}
			
			try
			{
				close(false);
				java.util.Vector<String> linesVec = FileIo.file2LinesFromEnd(Log.mLogFileName, 200);
				int size = linesVec.size();
				for (int l = 0; l < size; l++)
				{
					sb.append(linesVec.elementAt(l));
					sb.append(brLn);
				}
			}
			catch (System.Exception e)
			{
				sb.append(e.ToString());
			}
			
			return sb.ToString();
		}
		public static void
		sendLogContentViaMail(
		String licenseMessages,
		String buildInfo,
		String navbrInfoString)
		{

			// One-element array shared with the task, so init can store the body for show to read.
			String[] logContent = new String[1];

			VectorNS<String> attachmentsVector = new VectorNS<String>();

			Executor.exec(
				new LogMailTask(
					navbrInfoString,
					buildInfo,
					attachmentsVector,
					licenseMessages,
					logContent));

		}

		public class LogMailTask : UITask
		{
			private String navbrInfoString;
			private String buildInfo;
			private VectorNS<String> attachmentsVector;
			private String licenseMessages;
			private String[] logContent;
			public LogMailTask(
				String navbrInfoString,
				String buildInfo,
				VectorNS<String> attachmentsVector,
				String licenseMessages,
				String[] logContent)
			{
				this.navbrInfoString = navbrInfoString;
				this.buildInfo = buildInfo;
				this.attachmentsVector = attachmentsVector;
				this.licenseMessages = licenseMessages;
				this.logContent = logContent;
			}

			public LogMailTask(
				bool p0,
				String navbrInfoString,
				String buildInfo,
				VectorNS<String> attachmentsVector,
				String licenseMessages,
				String[] logContent)
				: base(p0)
			{
				this.navbrInfoString = navbrInfoString;
				this.buildInfo = buildInfo;
				this.attachmentsVector = attachmentsVector;
				this.licenseMessages = licenseMessages;
				this.logContent = logContent;
			}

			/// <summary>
			/// init fills logContent and attachmentsVector, which show reads. Extra files are
			/// looked up in the log file's directory and added only if they exist.
			/// </summary>
			public override void
			init()
			{
				// create log content early.. (!)

				logContent[0] = getLogContent(
					licenseMessages,
					buildInfo,
					navbrInfoString)+
				"\n" +
				LibMain.getContext().getPropertyManager().getAllProperties();

	
				if (mLogFileName != null)
				{
					System.String dir = FileIo.getDirectoryFromPath(mLogFileName);
					
					foreach (System.String f in AdditionalFiles2Attach)
					{			
						System.String nmeaFile = FileIo.combinePath(dir, f);
						if (FileIo.exists(nmeaFile))
						{
							attachmentsVector.addElement(nmeaFile);
						}
					}
				}
			}

			/// <summary>
			/// Sends only when mErr is null and logs the error otherwise. Without a mail service
			/// nothing is sent.
			/// </summary>
			public override void
			show()
			{
				// error on thread?
				if (mErr == null)
				{
					
					System.String[] attachments = attachmentsVector.toArray(
						new String[this.attachmentsVector.size()]);

					IMailService ms = LibMain.getContext().getMailService();
					if (ms != null)
					{
						ms.sendEmailUi(null, null, new System.String[] { "support@mapsoftware.example" }, LibMain.getContext().getVendorString() + " - ape@map Fehlerinformation",
							logContent[0], attachments);
					}
					return;
				}
				
				Log.logError("Fehler beim versenden!", mErr);
			}
		}
		
		/// <summary>
		/// Writes an "ERROR(build) date description" line unless the external handler claims it.
		/// With no library context nothing is written.
		/// </summary>
		public static void  logErrorNoUi(System.String description)
		{
			if (mExternalLogHandler != null)
			{
				if (mExternalLogHandler.onLogError(description, null))
				{
					return;
				}
			}
			
			ILibInitContext context = LibMain.getContext();
			if (context == null)
				return ;
			
			println("ERROR(" + context.getBuildVersion() + ") " + DateHelper.date2string(new java.util.Date()) + " " + description);
		}
		
		public static void  logErrorNoUi(System.String description, System.Exception err)
		{
			if (mExternalLogHandler != null)
			{
				if (mExternalLogHandler.onLogError(description, err))
				{
					return;
				}
			}
			
			String errorMessage = "";
			if (err != null)
			{
				// Appends the exception, its message and the platform call stack after a line
				// break.
				errorMessage = "\n(" + err + ": " + err.getMessage() + ") " + Platform.Instance.getCallStack(err);
			}
			ILibInitContext context = LibMain.getContext();
			if (context == null)
				return ;
			
			println("ERROR(" + context.getBuildVersion() + ") " + DateHelper.date2string(new java.util.Date()) + " " + description + errorMessage);
		}
		
		public static void  logErrorNoUi(System.String description, System.String[] params2)
		{
			logErrorNoUi(StringHelper.replaceVariables(description, params2));
		}
		
		/// <summary>
		/// The alert text drops a "(class" fragment. For "Load failed (class Foo) now", d1 is "Load
		/// failed" and d2 starts at ")", giving "Load failed) now".
		/// </summary>
		public static void  logError(System.String description)
		{
			logErrorNoUi(description);
			
			if (mInteractive)
			{
				// attempt to delete class attributes..
				int s = description.IndexOf("(class");
				if (s > 0)
				{
					int e = description.IndexOf(")", s);
					if (e >= 0)
					{
						String d1 = description.Substring(0, s - 1);
						String d2 = description.Substring(e);
						
						description = d1 + d2;
					}
				}
				
				showInfo("Hinweis", description);
			}
		}
		
		public static void  logError(System.String description, System.Exception err)
		{
			logError(description, err, true);
		}

		/// <summary>
		/// Uses the exception's message, or its type's full name when the message is null. A null
		/// exception is ignored.
		/// </summary>
		public static void  logError(System.Exception err)
		{
			if (err == null)
				return;

			String message = err.getMessage();
			if (message == null)
				message = err.GetType().FullName;
			
			logError(message, err, true);
		}

		/// <summary>
		/// The alert appends the exception message in parentheses only when the message is
		/// non-blank.
		/// </summary>
		public static void
		logError(
		System.String description,
		System.Exception err,
		bool exit)
		{
			logErrorNoUi(description, err);
			
			if (mInteractive)
			{
				String errorMessage = "";
				if (err != null)
				{
					String msg = err.getMessage();
					
					if (msg != null && StringEx.Length(StringEx.trim(msg)) > 0)
					{
						errorMessage = "\n\n(" + msg + ")";
					}
				}
				showInfo("Fehler", description + errorMessage);
			}
		}
		
		
		/// <summary>
		/// Shows an alert with a single Ok command through AlertManager.
		/// </summary>
		public static void
		showInfo(
			String title,
			String text)
		{
			AlertManager.getInstance().showAlert(
				title,
				text,
				null,
				new Command[]{new Command("Ok", 0, 0)},
				null);
		}
		
		public static void  logError(System.String description, System.String[] params2)
		{
			logError(StringHelper.replaceVariables(description, params2));
		}
		
		public static void  logError(System.String description, System.String[] params2, System.Exception err)
		{
			logError(StringHelper.replaceVariables(description, params2), err);
		}
		
		/// <summary>
		/// The alert uses the description as title and the exception message as text, so err must
		/// be non-null while interactive.
		/// </summary>
		public static void  logErrorDb(System.String description, System.Exception err)
		{
			logErrorNoUi(description, err);
			
			if (mInteractive)
			{
				showInfo(description, err.getMessage());
			}
		}
		
		/// <summary>
		/// Levels above mVerboseLevel are dropped. With 31, level 30 is written and 70 is not.
		/// </summary>
		public static void  logInfo(System.String description, int verbose_level)
		{
			if (mVerboseLevel < verbose_level)
				return ;
			ILibInitContext context = LibMain.getContext();
			if (context == null)
				return ;
			
			println("INFO(" + context.getBuildVersion() + ", " + "" + verbose_level + ") " + DateHelper.date2string(new java.util.Date()) + " " + description);
		}
		
		/// <summary>
		/// Writes to the main log, not the NMEA file, and only while an NMEA log is open.
		/// </summary>
		public static void  logInfoIfNmea(System.String description)
		{
			if (mNmeaLogStream != null)
			{
				ILibInitContext context = LibMain.getContext();
				if (context == null)
					return ;
				
				println("INFO(" + context.getBuildVersion() + ") " + DateHelper.date2string(new java.util.Date()) + " " + description);
			}
		}
		
		/// <summary>
		/// Writes raw NMEA lines and flushes each one. Does nothing when no NMEA file is set.
		/// </summary>
		public static void  logNmeaInfo(System.String info)
		{
			if (mNmeaLogStream != null)
			{
				mNmeaLogStream.println(info);
				mNmeaLogStream.flush();
			}
		}
		
		public static bool  isNmeaLog()
		{
			return mNmeaLogStream != null;
		}
		
		/// <summary>
		/// Closes the file stream, but leaves SystemJava.out2 open, and then the connection. With
		/// clearLogFiles, the NMEA log is closed and the file name cleared, so later lines reach
		/// only the platform output.
		/// </summary>
		public static void  close(bool clearLogFiles)
		{
			// not close standard out!
			if (mLogStream != null && mLogStream != SystemJava.out2)
			{
				mLogStream.close();
				mLogStream = null;
			}
			
			if (mFc != null)
			{
				try
				{
					mFc.close();
				}
				catch (System.Exception)
				{
				}
			}
			
			if (clearLogFiles)
			{
				setNmeaLogFile(null);
				setLogFile(null);
			}
		}
	}
}
