/*
 * A button-style item that shows a number from a range and opens a popup number picker when it is
 * clicked. The nested picker subclass writes the chosen value back into its owner item. Every
 * setValue call stores the value, updates the shown text and notifies state listeners.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.gui.number;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
namespace shared.valderen.gui.number
{
	public class NumberSelectItem:SimpleButton,ItemCommandListener
	{

		public NumberRangeDefinition rangeDefinition;
		public int selectedValue;

		public NumberSelectItem(System.String label, NumberRangeDefinition rangeDefinition, int value) :base(label,"")
		{
			this.rangeDefinition = rangeDefinition;
			// rangeDefinition must be assigned before this call, because setValue formats the
			// value through it.
			setValue(value);
            enableComboButtonStyle();
		}
		
		public virtual void  setValue(int value)
		{
			selectedValue = value;
			setText(rangeDefinition.getFormattedValue(value));
			notifyStateChanged();
		}

        public virtual void setValue(System.String value)
        {
            try
            {
                // A parse failure is logged and swallowed. The previous value and text stay
                // unchanged, since the integer overload is never reached.
                setValue((int) java.lang.IntegerJava.valueOf(value));
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("Set value failed '" + value + "' " + e.getMessage(), e);
            }
        }
		
		public virtual int getValue()
		{
			return selectedValue;
		}
		
		public override void onClick()
		{
			// The popup starts at the current value and keeps a reference to this item for the
			// callback.
			new ItemNumberSelectionView(getLabel(), rangeDefinition, getValue(), this).showDisplayable(null);
		}
		
		public class ItemNumberSelectionView:NumberSelectionView
		{
			private NumberSelectItem owner;

			public ItemNumberSelectionView(System.String title, NumberRangeDefinition rangeDefinition, int value, NumberSelectItem owner):base(title, rangeDefinition, value)
			{
				this.owner = owner;
			}

			public override void  onValueSelected(int value)
			{
				// The base view calls this only on OK. Going through setValue also refreshes the
				// text on the owner's button.
				owner.setValue(value);
			}
		}
	}
}
