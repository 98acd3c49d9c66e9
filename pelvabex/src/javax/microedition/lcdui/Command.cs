namespace javax.microedition.lcdui {

	using System;

	/// <summary>
	/// Plain data holder for a screen command; it keeps no reference to any screen or listener, so
	/// nothing here fires the command.
	/// </summary>
	public class Command : java.lang.ObjectJava {

		/// <summary>
		/// A special kind of command indicating that the implementation will
		/// provide an appropriate method to dismiss the screen and return to the
		/// previous screen.
		/// </summary>
		public static int SCREEN = 1;
		/// <summary>
		/// A special kind of command indicating application should return to the
		/// previous screen. This command type should be implemented using a
		/// "back" metaphor if the platform supports it.
		/// </summary>
		public static int BACK = 2;

		/// <summary>
		/// A standard cancel command.
		/// </summary>
		public static int CANCEL =3;

		/// <summary>
		/// A standard OK command.
		/// </summary>
		public static int OK = 4;

		/// <summary>
		/// A standard command for help.
		/// </summary>
		public static int HELP = 5;

		/// <summary>
		/// A standard command to stop a long running process.
		/// </summary>
		public static int STOP = 6;

		/// <summary>
		/// A command to exit this MIDlet
		/// </summary>
		public static int EXIT = 7;

		/// <summary>
		/// A command which is specific to this item the command
		/// is attached to.
		/// </summary>
		public static int ITEM = 8;

		/// <summary>
		/// The setters are private, so a command's label, type and priority are fixed once the
		/// constructor has run.
		/// </summary>
		public string Label { get; private set;}
		public string LongLabel { get; private set;}
		public int CommandType { get; private set;}
		public int Priority { get; private set;}

		/// <summary>
		/// Creates a new command from a short label, a long label, a command type
		/// and a priority.
		/// </summary>
		/// <param name="label"> The short String appropriate to display on a command
		/// display area.</param>
		/// <param name="longLabel"> The long String that is appropriate to use if there
		/// is no auxiliary information needed to determine the use of this command.</param>
		/// <param name="commandType"> The command type.</param>
		/// <param name="priority"> The command priority.</param>
		public Command(string label, string longLabel, int commandType, int priority) {
			Label = label;
			LongLabel = longLabel;
			CommandType = commandType;
			Priority = priority;
		}

		/// <summary>
		/// Creates a new command using a label and type. This is a shortcut
		/// version of the constructor, equivalent to Command(label, null, type, priority);
		/// </summary>
		/// <param name="label"> the short String appropriate to display on a command display
		/// area. </param>
		/// <param name="commandType"> the command type. </param>
		/// <param name="priority"> the command priority. </param>
		public Command(string label, int commandType, int priority) {
			// LongLabel is never assigned here, so it stays null and getLongLabel returns null for
			// commands built with this constructor.
			Label = label;
			CommandType = commandType;
			Priority = priority;
		}

		public virtual int getPriority() {
			return Priority;
		}

		public virtual string getLabel() {
			return Label;
		}

		public virtual string getLongLabel() {
			return LongLabel;
		}

		public virtual int getCommandType() {
			return CommandType;
		}

		/// <summary>
		/// The button-disabled flag and the image name are accepted and discarded, so getImage and
		/// getImageName always return null.
		/// </summary>
		public void setButtonDisabled (bool disabled){
		}

		public void setImageName (string imageName){
		}

		public javax.microedition.lcdui.Image getImage (){
			return null;
		}

		public string getImageName (){
			return null;
		}
	}
}
