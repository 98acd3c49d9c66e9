using System;

namespace valderen
{
    /// <summary>
    /// Log calls of the J2ME layer, routed to the handlers the host gives setup. Before setup they
    /// go to the console.
    /// </summary>
    public class J2MeLog : java.lang.ObjectJava
    {
        public static Action<string> mPrintln = Console.WriteLine;
        public static Action<string> mLogErrorNoUi = Console.WriteLine;
        public static Action<string, Exception> mLogErrorUi = (msg, ex) => Console.WriteLine(msg + (ex != null ? " " + ex : ""));
        public static Action<string> mLogInfo = Console.WriteLine;

        public static void setup(Action<string> println, Action<string> logErrorNoUi, Action<string, Exception> logErrorUi, Action<string> logInfo)
        {
            mPrintln = println;
            mLogErrorNoUi = logErrorNoUi;
            mLogErrorUi = logErrorUi;
            mLogInfo = logInfo;
        }

        public static void println(string msg)
        {
            mPrintln(msg);
        }

        public static void logInfo(string msg)
        {
            mLogInfo(msg);
        }

        public static void logErrorNoUi(string msg)
        {
            mLogErrorNoUi(msg);
        }

        /// <summary>
        /// An error the user is shown.
        /// </summary>
        public static void logError(string msg, Exception e)
        {
            mLogErrorUi(msg, e);
        }
    }
}
