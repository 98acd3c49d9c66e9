/*
 * Thin list subclass whose Ex methods forward straight to the matching base list methods. isEx
 * always reports true, onMenu returns false, and search text is ignored.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class RichList : javax.microedition.lcdui.ListLegacy
    {
        public RichList(string title, int style) : base(title, style)
        {
        }

        public virtual bool isEx()
        {
            return true;
        }

        public virtual int appendEx(ListItem item)
        {
            return append(item);
        }

        public virtual int getItemIdByItemNameExt(string name)
        {
            return getItemIdByItemName(name);
        }

        /// <summary>
        /// Full visibility is the value 2, the same as IWidgetImpl.VISIBLE_MODE_FULL; a list
        /// without a widget reports false.
        /// </summary>
        public virtual bool isWidgetModeFull()
        {
            IWidget widget = getWidget();
            return widget != null && widget.getVisibleMode() == 2;
        }

        public virtual void setVisualisationModeEx(VisualisationMode mode)
        {
            setVisualisationMode(mode);
        }

        public virtual VisualisationMode getVisualisationModeEx()
        {
            return getVisualisationMode();
        }

        public override bool onMenu()
        {
            return false;
        }

        public override void onSearchTxt(string query)
        {
        }
    }
}
