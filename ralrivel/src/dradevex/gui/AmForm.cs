using System;

namespace dradevex.gui
{
	/// <summary>
	/// The program's window: AmFormBase's look, optionally the window state remembered from the
	/// last time, and actions whose failure is reported to the user instead of ending the program.
	/// </summary>
	public class AmForm : AmFormBase
	{
		public AmForm() : this(false)
		{
		}

		/// <summary>
		/// With restoreSettings the stored window state is put back when the window loads.
		/// </summary>
		public AmForm(bool restoreSettings)
		{
			if (restoreSettings)
			{
				Load += delegate { this.restoreSettings(); };
			}
		}

		/// <summary>
		/// Runs action; an exception is logged and shown as "what" failed.
		/// </summary>
		protected void executeGuarded(string what, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Log.logErrorUi(what + " fehlgeschlagen!\n\n", e);
			}
		}
	}
}
