/*
 * A popup form that holds a number picker and offers OK and Back commands. It is its own command
 * listener, and it passes the picked value to onValueSelected only on OK; subclasses override that
 * method to use the value.
 */
using javax.microedition.lcdui;
using shared.valderen.gui.number;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;

namespace shared.valderen.gui.number
{
	public class NumberSelectionView : Form, CommandListener
	{
		public Command OK_CMD = new Command(StringTable.mOk, Command.OK, 1);
		public Command BACK_CMD = new Command(StringTable.mBack, Command.BACK, 2);
		public NumberPickerItem numberPickerItem;
		
		public NumberSelectionView(System.String title, NumberRangeDefinition rangeDefinition, int value) : base(title, VisualisationMode.DisplayAsPopup)
		{
			addCommand(BACK_CMD);
			addCommand(OK_CMD);
			setCommandListener(this);
			numberPickerItem = new NumberPickerItem(null, rangeDefinition);
			numberPickerItem.setValue(value);
			append(numberPickerItem);
		}
		
		/// <summary>
		/// Empty by default. Subclasses such as ItemNumberSelectionView act on the chosen value
		/// here.
		/// </summary>
		public virtual void  onValueSelected(int value)
		{
			
		}
		
		public virtual void  commandAction(Command c, Displayable d)
		{
			if (c == OK_CMD)
			{
				onValueSelected(numberPickerItem.getValue());
			}
			// The popup closes on every command, whether OK or Back.
			hideDisplayable();
		}
	}
}
