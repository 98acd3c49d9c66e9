using System;

namespace Gui.Wizard
{
	/// <summary>
	/// What a PageEventHandler is told about the wizard page concerned.
	/// </summary>
	public class PageEventArgs : EventArgs
	{
	}
}
