/*
 * Prints log messages to standard output with an ERROR or INFO prefix, adding a stack trace when
 * an error carries an exception.
 */
using System;
using ObjectJava = java.lang.ObjectJava;

namespace shared.valderen.log {

public class ValderenConsoleLogger : ObjectJava, IValderenLogger {

	public virtual void logErrorNoUi(String msg, Exception err) {
		SystemJava.out2.println("ERROR: " + msg + "'" + err + "'");
		if (err != null) { ExceptionEx.printStackTrace(err); }
	}

	/// <summary>
	/// There is no UI here, so the UI path prints exactly what logErrorNoUi prints.
	/// </summary>
	public virtual void logError(String msg, Exception err) {
		logErrorNoUi(msg, err);
	}

	public virtual void logInfo(String msg) {
		SystemJava.out2.println("INFO: " + msg);
	}
}
}
