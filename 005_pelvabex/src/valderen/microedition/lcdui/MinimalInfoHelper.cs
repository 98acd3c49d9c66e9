using System.Drawing; // for SizeF
using System.Windows.Forms;

namespace valderen.microedition.lcdui {
    /// <summary>
    /// Gives the minimum size that the relative layout reserves for a control.
    /// </summary>
    public static class MinimalInfoHelper {
        /// <summary>
        /// Controls that implement IMinimalInfo supply their own width with a fixed height of 10.
        /// Other controls get a fixed size by type: buttons 10x10, combo boxes 10x15, anything else
        /// 10x20.
        /// </summary>
        public static SizeF getMinimalWidth (object obj) {
            IMinimalInfo minimalInfoObject = obj as IMinimalInfo;
            if (minimalInfoObject != null) {
                return new SizeF (minimalInfoObject.getMinimalWidth(), 10);
            } else {
                if (obj is Button) {
                    return new SizeF (10, 10);
                } else if (obj is ComboBox) {
                    return new SizeF (10, 15);
                } else {
                    return new SizeF (10, 20);
                }
            }
        } 
    }
}
