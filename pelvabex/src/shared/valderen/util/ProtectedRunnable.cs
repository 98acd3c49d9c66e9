/*
 * Runnable whose run calls the subclass's runProtected and logs any exception it throws as a UI
 * error, prefixed with name, instead of letting the exception escape.
 */
using System;

using shared.valderen.log;

namespace shared.valderen.util
{

	public abstract class ProtectedRunnable : java.lang.ObjectJava, java.lang.Runnable
	{
		public string name;

		public ProtectedRunnable(string name)
		{
			this.name = name;
		}

		public abstract void runProtected();

		public virtual void run()
		{
			try
			{
				runProtected();
			}
			catch (Exception e)
			{
				ValderenLogger.errorUi(name + " " + ExceptionEx.getMessage(e), e);
			}
		}
	}

}
