/*
 * Static application logging: each line goes to the platform console and to a log file that is
 * opened in append mode on the first write after setLogFile names it, while printlnCached buffers
 * lines until a name exists. A file that has grown past a size limit is renamed to a single backup
 * when it is opened. A separate NMEA stream writes raw lines only while a file is set for it. The
 * error helpers write timestamped entries and, when interactive with a display, also show alerts,
 * some of which exit. A report made of status text and the log's last 200 lines can be handed to
 * the mail service together with existing companion files.
 */
using java.io;
using java.lang;
using java.util;
using javax.microedition.io;
using javax.microedition.io.file;
using valderen.platform;
using valderen.services;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using pelvabex.gui;
using pelvabex.io;
using pelvabex.license;
using System;

namespace pelvabex.util
{
    public class Log : ObjectJava
    {
        /// <summary>
        /// Name of the main log file; while null, the file is never opened and printlnCached keeps
        /// buffering.
        /// </summary>
        public static string mLogFileName = null;
        /// <summary>
        /// Starts as the console stream; close() never closes that stream, and a non-null value
        /// stops requestOpenLogFileInternal from opening a file.
        /// </summary>
        public static PrintStream mLogStream = System.SystemJava.out2;
        public static bool mInteractive = true;

        public const int VL_BASE = 10;
        public const int VL_DETAILED = 30;
        public const int VL_VERY_DETAILED = 70;
        /// <summary>
        /// Threshold for logInfo; with 31, levels 10 and 30 are written and 70 is skipped.
        /// </summary>
        public static int mVerboseLevel = 31;

        public static javax.microedition.io.file.FileConnection mFc = null;
        public static javax.microedition.io.file.FileConnection mNmeaFc = null;
        public static PrintStream mNmeaLogStream = null;
        /// <summary>
        /// Lock for requestOpenLogFileInternal, so that two threads cannot both open the file.
        /// </summary>
        public static object mMutex = new object();

        /// <summary>
        /// Although this is an instance method, it sets the static flag, so it changes alert
        /// behaviour for every caller.
        /// </summary>
        public new virtual void setInteractive(bool f)
        {
            mInteractive = f;
        }

        public static void setLogStream(OutputStream out2)
        {
            mLogStream = new PrintStream(out2);
        }

        /// <summary>
        /// Names resolved against the log file's directory; only those that exist are attached to
        /// the support mail.
        /// </summary>
        public static string[] AdditionalFiles2Attach = new string[] { "nmea.txt", "app.state" };

        public static void setLogFile(string file_name)
        {
            mLogFileName = file_name;
            // Clearing the stream makes the next println open the named file lazily.
            mLogStream = null;
            if (cache != null)
            {
                // Buffered lines are replayed as a single println of the joined text, which opens
                // the file at that moment.
                println(cache.ToString());
                cache = null;
            }
        }
        public const int BACKUP_FILE_SIZE = 512000;/*<- 500kbytes*/

        /// <summary>
        /// Replaces everything from the first dot with ".bak": "log.txt" and "a.b.txt" give
        /// "log.bak" and "a.bak", while a name with no dot or a leading dot, such as ".log", gets
        /// ".bak" appended.
        /// </summary>
        public static string getBackupFile(string file_name)
        {
            int z = file_name.indexOf('.');
            if (z <= 0)
            {
                return (file_name + ".bak");
            }
            return file_name.substring(0, z) + ".bak";
        }
        /// <summary>
        /// Opens the file read-write and creates it when it is missing; when it already exceeds
        /// BACKUP_FILE_SIZE, it is renamed to its backup name, which replaces any earlier backup,
        /// and a fresh empty file is opened in its place.
        /// </summary>
        public static javax.microedition.io.file.FileConnection getConnection(string file_name)
        {
            javax.microedition.io.file.FileConnection fc = (javax.microedition.io.file.FileConnection)Connector.open(file_name, Connector.READ_WRITE);

            if (!fc.exists())
            {
                fc.create();
            }
            else
            {
                if (fc.fileSize() > BACKUP_FILE_SIZE)
                {
                    //create backup
                    javax.microedition.io.file.FileConnection fcb = (javax.microedition.io.file.FileConnection)Connector.open(getBackupFile(file_name), 3);
                    try
                    {
                        if (fcb.exists()) { fcb.delete(); fcb.close(); };
                        // rename takes a bare name, so the backup name is derived from getName
                        // rather than from the full path.
                        fc.rename(getBackupFile(fc.getName()));
                        fc.close();
                        fc = (javax.microedition.io.file.FileConnection)Connector.open(file_name, Connector.READ_WRITE);
                        if (!fc.exists()) { fc.create(); };
                    }
                    catch (Exception) { }
                }
            }
            return fc;
        }
        /// <summary>
        /// Double-checked open: cheap unlocked tests first, then a second test inside the lock, so
        /// that racing callers open the file only once.
        /// </summary>
        public static void requestOpenLogFileInternal()
        {
            if (mLogStream != null) return;

            if (mLogFileName == null) return;

            object __lockObj = mMutex;
            lock (__lockObj)
            {
                if (mLogStream != null) return;
                string fn = mLogFileName;
                try
                {
                    mFc = getConnection(fn);

                    // Opening at the current file size appends to existing content instead of
                    // overwriting it.
                    OutputStream out1 = mFc.openOutputStream(mFc.fileSize());
                    setLogStream(out1);
                }
                catch (Exception x)
                {
                    // A file that cannot be opened is reported with an alert that exits.
                    AlertBox.showInfoExit("ERROR", "setLogFile failed: " + x + "(" + fn + ")");
                }
            }
        }

        /// <summary>
        /// Always closes any current NMEA stream and connection first; a null name simply stops
        /// NMEA logging.
        /// </summary>
        public static void setNmeaLogFile(string file_name)
        {
            try
            {
                if (mNmeaLogStream != null)
                {
                    try
                    {
                        mNmeaLogStream.close();
                    }
                    catch (Exception) { }
                    mNmeaLogStream = null;
                }
                if (mNmeaFc != null)
                {
                    try
                    {
                        mNmeaFc.close();
                    }
                    catch (Exception) { }
                    mNmeaFc = null;
                }
                if (file_name != null)
                {
                    mNmeaFc = getConnection(file_name);

                    OutputStream out2 = mNmeaFc.openOutputStream(mNmeaFc.fileSize());

                    mNmeaLogStream = new PrintStream(out2);
                }

            }
            catch (Exception x)
            {
                // A failure to open the NMEA file is reported with an alert that exits.
                AlertBox.showInfoExit("ERROR", "setNmeaLogFile failed: " + x + "(" + file_name + ")");
            }
        }

        public static java.lang.StringBuffer cache;
        /// <summary>
        /// Before a log file name is set, lines are kept in memory so that setLogFile can flush
        /// them into the file later.
        /// </summary>
        public static void printlnCached(string str)
        {
            if (mLogFileName == null)
            {
                if (cache == null) cache = new StringBuffer();
                cache.append(str).append("\n");
                return;
            }
            println(str);
        }

        /// <summary>
        /// The console copy is written on every call; the file copy is written when a stream can be
        /// opened, and each line is flushed at once.
        /// </summary>
        public static void println(string str)
        {
            Platform.Instance.println(str);
            if (mLogStream == null)
                requestOpenLogFileInternal();

            if (mLogStream != null)
            {
                mLogStream.println(str);
                mLogStream.flush();
            }
            // After a write error, the stream is closed and reopened for the next line; close()
            // also ends NMEA logging.
            if (mLogStream != null && mLogStream.checkError())
            {
                close();
                requestOpenLogFileInternal();
            }
        }

        public static string getLogContent()
        {
            // Android output receives an HTML line break in addition to the newline.
            string addIfStm = "\n";
            if (Platform.Instance.isAndroid()) {
                addIfStm = "<br>\n";
            }
            StringBuffer sb = new StringBuffer();

            sb.append("------------- Lizenz Nachrichten -------------");
            sb.append(addIfStm);
            sb.append(LicenseMessages.getAllMessages());
            sb.append(addIfStm);
            sb.append("------------- Fehler Informationen -------------");
            sb.append(addIfStm);
            sb.append(BuildInfo.getInfo());
            try
            {
                // Failures here and below are added to the report as text, so a report is still
                // returned.
                sb.append(NavBrowserInfoPublisher.getNavbrInfoString(addIfStm));
            }
            catch (Exception e)
            {
                sb.append("getNavbrInfoString(..) failed! " + e);
            }

            try
            {
                // The stream is closed before the file is read; the next println reopens it in
                // append mode, and the NMEA log stays closed.
                close();
                Vector<string> v = FileIo.file2LinesFromEnd(mLogFileName, 200);
                int size = v.size();
                for (int i = 0; i < size; i++)
                {
                    sb.append(v.elementAt(i));
                    sb.append(addIfStm);
                }

            }
            catch (Exception e1)
            {
                sb.append((e1).ToString());
            }
            return sb.ToString();
        }
        /// <summary>
        /// The one-element array acts as an output slot: init fills it and the attachment list, and
        /// show reads both afterwards.
        /// </summary>
        public static void sendLogContentViaMail()
        {
            string[] logContent = new string[1];
            VectorNS<string> attachmentsVector = new VectorNS<string>();
            Executor.exec(new LogMailTask(attachmentsVector, logContent));
        }

        public class LogMailTask : UITask
        {
            private VectorNS<string> attachmentsVector;
            private string[] logContent;

            public LogMailTask(VectorNS<string> attachmentsVector, string[] logContent)
            {
                this.attachmentsVector = attachmentsVector;
                this.logContent = logContent;
            }

            public LogMailTask(bool flag, VectorNS<string> attachmentsVector, string[] logContent) : base(flag)
            {
                this.attachmentsVector = attachmentsVector;
                this.logContent = logContent;
            }

            /// <summary>
            /// Builds the report text, appends the property dump, and collects the companion files
            /// that exist next to the log file.
            /// </summary>
            public override void init()
            {
                //read log content
                logContent[0] = Log.getLogContent() + "\n" + PropertyManagerMe.getInstance().ToString();//Prints all properties

                if (Log.mLogFileName != null)
                {
                    string dir = FileIo.getDirectoryFromPath(Log.mLogFileName);

                    foreach (string o in Log.AdditionalFiles2Attach)
                    {
                        string dest = FileIo.combinePath(dir, o);
                        if (FileIo.exists(dest))
                            attachmentsVector.addElement(dest);
                    }
                }
            }

            public override void show()
            {
                // Mail is offered only when mErr is null; when it is set, the error is logged with
                // an alert that exits.
                if (mErr == null)
                {
                    string[] attachments = attachmentsVector.toArray<string>(new string[attachmentsVector.size()]);
                    IMailService mail = ServiceManager.me().getMailService();
                    // When the service has no mail support, nothing is sent and nothing is
                    // reported.
                    if (mail != null)
                        mail.sendEmailUi(null, null, new string[] { "support@mapsupport.example" },
                                PhoneInfo.getPhone().getVendorString() + " - ape@map Fehlerinformation",
                                logContent[0], attachments);
                }
                else
                {
                    Log.logError("Fehler beim versenden!", mErr);
                }
            }
        }

        public static void logErrorNoUi(string description)
        {
            println("ERROR(2.5.2) " + DateHelper.date2string(new java.util.Date()) + " " + description);
        }
        public static void logErrorNoUi(string description, Exception err)
        {
            // When err is set, the entry gets the exception, its message and the platform call
            // stack on a following line.
            string errorStacktraceString = (err != null ? "\n(" + err + ": " + ExceptionEx.getMessage(err) + ") " + Platform.Instance.getCallStack(err) : "");
            println("ERROR(2.5.2) " + DateHelper.date2string(new java.util.Date()) + " " + description + errorStacktraceString);
        }
        public static void logErrorNoUi(string description, string[] params2)
        {
            logErrorNoUi(StringHelper.replaceVariables(description, params2));
        }

        /// <summary>
        /// The error is always logged; an alert appears only in interactive mode when a default
        /// display exists.
        /// </summary>
        public static void logError(string description)
        {
            logErrorNoUi(description);
            if (mInteractive && GuiMaster.getDefaultDisplay() != null)
            {
                // When "(class" appears after the first character, the text from one character
                // before it up to, but not including, the next ")" is removed from the alert text
                // only, not from the logged entry.
                int b = description.indexOf("(class");
                if (b > 0)
                {
                    int _b = description.indexOf(")", b);
                    if (_b >= 0)
                    {
                        string c = description.substring(0, b - 1);
                        string d = description.substring(_b);
                        description = c + d;
                    }
                }
                // Android uses an OK alert and returns; other platforms use showInfo2.
                if (Platform.Instance.isAndroid())
                {
                    AlertBox.showInfoOk("Hinweis", description);
                    return;
                }
                AlertBox.showInfo2("Hinweis", description);
            }
        }
        /// <summary>
        /// Defaults to an alert that exits.
        /// </summary>
        public static void logError(string description, Exception err)
        {
            logError(description, err, true);
        }

        /// <summary>
        /// A null exception is ignored; when the exception has no message, its class name becomes
        /// the description.
        /// </summary>
        public static void logError(Exception err)
        {
            if (err == null) return;
            string description = ExceptionEx.getMessage(err);
            if (description == null) description = TypeEx.getName(ObjectEx.getClass(err));
            logError(description, err, true);

        }


        /// <summary>
        /// The exception message is added to the alert in parentheses only when it is non-blank;
        /// exit chooses between an alert that exits and one that does not.
        /// </summary>
        public static void logError(string description, Exception err, bool exit)
        {
            logErrorNoUi(description, err);
            if (mInteractive && GuiMaster.getDefaultDisplay() != null)
            {
                string msg = "";
                if (err != null)
                {
                    string exception_msg = ExceptionEx.getMessage(err);
                    if (exception_msg != null && exception_msg.trim().Length > 0)
                    {
                        msg = "\n\n(" + exception_msg + ")";
                    }
                }
                if (exit)
                {
                    AlertBox.showInfoExit("Fehler", description + msg);
                }
                else
                {
                    AlertBox.showInfo("Fehler", description + msg);
                }
            }
        }
        public static void logError(string description, string[] params2)
        {
            logError(StringHelper.replaceVariables(description, params2));
        }
        public static void logError(string description, string[] params2, Exception err)
        {
            logError(StringHelper.replaceVariables(description, params2), err);
        }

        /// <summary>
        /// The alert title is the description and its body is the exception's message.
        /// </summary>
        public static void logErrorDb(string description, Exception err)
        {
            logErrorNoUi(description, err);
            if (mInteractive && GuiMaster.getDefaultDisplay() != null)
            {
                AlertBox.showInfoExit(description, ExceptionEx.getMessage(err));
            }
        }

        /// <summary>
        /// Entries whose level is above mVerboseLevel are dropped before any formatting work.
        /// </summary>
        public static void logInfo(string description, int verbose_level)
        {
            if (mVerboseLevel < verbose_level)
                return;

            println("INFO(2.5.2, " + verbose_level + ") " + DateHelper.date2string(new java.util.Date()) + " " + description);
        }

        /**
        if NMEA-logging is enabled, then infos are additionally logged to info-log-file
    */
        public static void logInfoIfNmea(string description)
        {
            // Writes to the main log, not the NMEA file, and only while an NMEA stream is open.
            if (mNmeaLogStream != null)
            {
                println("INFO(2.5.2) " + DateHelper.date2string(new java.util.Date()) + " " + description);
            }
        }

        /// <summary>
        /// Raw lines, with no timestamp, flushed one at a time; they are silently dropped when no
        /// NMEA file is set.
        /// </summary>
        public static void logNmeaInfo(string info)
        {
            if (mNmeaLogStream != null)
            {
                mNmeaLogStream.println(info);
                mNmeaLogStream.flush();
            }
        }
        public static bool isNmeaLog()
        {
            return (mNmeaLogStream != null);
        }


        /// <summary>
        /// The file connection is closed, but mFc keeps its reference, and the NMEA stream is shut
        /// through setNmeaLogFile(null).
        /// </summary>
        public static void close()
        {
            if (mLogStream != null)
                if (mLogStream != System.SystemJava.out2)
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
                catch (Exception) { }
            }
            setNmeaLogFile(null);
        }

    }
}
