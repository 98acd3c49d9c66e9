/*
 * Extends the platform List with Ex-suffixed methods that forward to the matching base list
 * methods, plus checks for the extended list features.
 */
namespace valderen.microedition.lcdui {

    public class RichList : javax.microedition.lcdui.List {
        public RichList(string title, int style) : base(title, style) {
        }

        /// <summary>
        /// Always returns true for this list type.
        /// </summary>
        public virtual bool isEx() {
            return true;
        }

        public virtual bool isNewLayout() {
            return isLayoutChanged();
        }

        public virtual int appendEx(valderen.microedition.lcdui.ListItem item) {
            return append(item);
        }

        public virtual int getItemIdByItemNameExt(string name) {
            return getItemIdByItemName(name);
        }

        public virtual bool isWidgetModeFull() {
            IWidget widget = getWidget();
            // True only when a widget exists and its visible mode is 2; with no widget the mode is
            // not queried.
            return widget != null && widget.getVisibleMode() == 2;
        }

        public virtual void setVisualisationModeEx(VisualisationMode mode) {
            setVisualisationMode(mode);
        }

        public virtual VisualisationMode getVisualisationModeEx() {
            return getVisualisationMode();
        }
    }
}
