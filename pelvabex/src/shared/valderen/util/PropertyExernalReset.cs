using System;

using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace shared.valderen.util
{

	/// <summary>
	/// sometimes this is handled by single screens e.g. like the track status screen
	/// </summary>
	public class PropertyExernalReset : java.lang.ObjectJava
	{
		public PropertyExernalReset(String displayString, IAction0 resetAction)
		{
			this.displayString = displayString;
			this.resetAction = resetAction;
		}

		public virtual IAction0 getResetAction()
		{
			return resetAction;
		}

		/// <summary>
		/// The command is created lazily on first use and then reused, so repeated calls return the
		/// same instance.
		/// </summary>
		public virtual Command getCommand()
		{
			if (command == null)
			{
				command = new ItemButtonCommand(displayString, Command.ITEM, 3);
			}
			return command;
		}

		public String displayString;
		public IAction0 resetAction;
		public Command command;
	}

}
