using System;
using shared.valderen.util;

namespace valderen.util
{
using System;

/// <summary>
/// Small useful class that helps to save parameters - C++ style!
/// </summary>
public abstract class AutoCloser<T> : java.lang.ObjectJava, ICloseable where T : class {
	/// <summary>
	/// constructor.
	/// </summary>
	public AutoCloser(T c1)
	{
		mO1 = c1;
	}

/// <summary>
/// process.
/// </summary>
	public virtual void  process()
	{
		// close() runs even if process(mO1) throws; the exception still propagates afterwards.
		try
		{
			process(mO1);
		}
		finally
		{
			close();
		}
	}

/// <summary>
/// must be overridden!.
/// </summary>
	public abstract void  process(T c);

	/// <summary>
	/// The closer mechanism. It can close all types of closable objects.<br/>
	/// i.e.:<br/>
	/// new AutoCloser() {
	///		 public void process(Connector c) {<br/>
	///		 }
	///	}<br/>
	/// </summary>
	public virtual void close()
	{
		// Failures while closing are only logged. closedName is set before requestClose, so the
		// log names the object.
		string closedName = "";
		try
		{
			closedName = "" + mO1;
			requestClose(mO1);
		}
		catch (Exception)
		{
			shared.valderen.util.Log.logErrorNoUi("#Closing \"" + closedName + "\"");
		} 
	}

	public virtual void  requestClose(T objE)
	{
		// A null target is ignored. Each matching interface is checked separately, so an object
		// implementing several of them gets several close calls.
		object toClose = objE;
		if (toClose != null)
		{
			if (toClose is ICloseable)
			{
				((ICloseable) toClose).close();
			}
			if (toClose is java.io.InputStream)
			{
				((java.io.InputStream) toClose).close();
			}
			if (toClose is java.io.OutputStream)
			{
				((java.io.OutputStream) toClose).close();
			}
		}
	}

	public T mO1;
}
}
