/*
 * Declares an Item built from a label and a NumberRangeDefinition, with an integer value written
 * by setValue and read by getValue.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.gui.number;
using shared.valderen.lang;

namespace javax.microedition.lcdui {
  public class NumberPickerItem : javax.microedition.lcdui.Item {
    public NumberPickerItem(string label,NumberRangeDefinition range) {
    }
    public void setValue(int value) {
    }
    public int getValue() {
      return 0;
    }
  }
}
