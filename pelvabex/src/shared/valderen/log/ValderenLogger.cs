/*
 * A static front for logging: every call goes to one shared IValderenLogger, which is a console
 * logger unless setup installs another. error goes to the logger's no-UI path and errorUi to its
 * logError path. trace passes through info only while tracing is on. An exception thrown by the
 * logger is caught and printed to the console instead of reaching the caller.
 */
using System;
using ObjectJava = java.lang.ObjectJava;

namespace shared.valderen.log {

public class ValderenLogger : ObjectJava {
	public static IValderenLogger instance = new ValderenConsoleLogger();
	public static bool traceEnabled;

	/// <summary>
	/// Passing null restores the console logger, so this method never leaves instance null.
	/// </summary>
	public static void setup(IValderenLogger logger) {
		if (logger != null) {
			instance = logger;
		}
		else {
			instance = new ValderenConsoleLogger();
		}
	}
	
	public static void setTrace(bool f) {
		traceEnabled = f;
	}

	public static void error(String msg) {
		error(msg, null);
	}

	public static void error(String msg, Exception err) {
		try {
			instance.logErrorNoUi(msg, err);
		}
		catch (Exception e) {
			SystemJava.out2.println("Logging error failed! '" + e + "'");
			ExceptionEx.printStackTrace(e);
		}
	}

	public static void info(String msg) {
		try {
			if (instance != null) {
				instance.logInfo(msg);
			}
		}
		catch (Exception e) {
			SystemJava.out2.println("Logging info failed! '" + e + "'");
			ExceptionEx.printStackTrace(e);
		}
	}
	
	/// <summary>
	/// Traced text is printed through info, so it carries the INFO prefix; traceEnabled starts
	/// false.
	/// </summary>
	public static void trace(String msg) {
		if (traceEnabled) {
			info(msg);
		}
	}
	
	public static void errorUi(String msg, Exception err) {
		try {
			instance.logError(msg, err);
		}
		catch (Exception e) {
			SystemJava.out2.println("Logging error failed! '" + e + "'");
			ExceptionEx.printStackTrace(e);
		}
	}
}
}
