using System.Drawing; // for SizeF
using System.Windows.Forms;

namespace valderen.microedition.lcdui {
    /// <summary>
    /// Gives the minimum size that the relative layout reserves for a control.
    /// </summary>
    public static class MinimalInfoHelper {
        /// <summary>
        /// Controls that implement IMinimalInfo supply their own width with a fixed height of 10.
        /// Buttons get the width of their text, with a height of 10; other controls a fixed size by
        /// type: combo boxes 10x15, anything else 10x20.
        /// </summary>
        public static SizeF getMinimalWidth (object obj) {
            IMinimalInfo minimalInfoObject = obj as IMinimalInfo;
            if (minimalInfoObject != null) {
                return new SizeF (minimalInfoObject.getMinimalWidth(), 10);
            } else {
                if (obj is Button) {
                    return new SizeF (((Button)obj).PreferredSize.Width, 10);
                } else if (obj is ComboBox) {
                    return new SizeF (10, 15);
                } else {
                    return new SizeF (10, 20);
                }
            }
        } 
    }
}
