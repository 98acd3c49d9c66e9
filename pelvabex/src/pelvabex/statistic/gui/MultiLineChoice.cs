/*
 * Shows the given labels as a choice group with their initial checked states, and reports the
 * current checked state of each entry as a bool array.
 */
using javax.microedition.lcdui;
using java.lang;

namespace pelvabex.statistic.gui
{
    public class MultiLineChoice : ChoiceGroup
    {
        public MultiLineChoice(string[] _elements, bool[] _checked, string[] _text)
            : base("", 3, _elements, null)
        {
            setSelectedFlags(_checked);
        }

        public bool[] isCheckBoxEnabled()
        {
            bool[] selected = new bool[size()];
            getSelectedFlags(selected);
            return selected;
        }

        public void update(string[] _update)
        {
        }
    }
}
