/*
 * Relays item state changes to items that implement IItemChanged, either by a direct call or
 * through a listener object that forwards each notification. Items of any other type are ignored,
 * and the boolean result tells whether the change was delivered.
 */
namespace pelvabex.gui.util
{
    using Item = javax.microedition.lcdui.Item;
    using ItemStateListener = javax.microedition.lcdui.ItemStateListener;
    using ObjectJava = java.lang.ObjectJava;

    public class ItemChangedUtil : ObjectJava
    {

        /// <summary>
        /// Internal constructor; the useful members are static.
        /// </summary>
        internal ItemChangedUtil()
        {
        }

        public static bool requestForwardToPropertyItem(Item item)
        {
            if (item is IItemChanged)
            {
                ((IItemChanged) item).changed();
                return true;
            }
            return false;
        }

        public static ItemStateListener createForwardToItemSateListener()
        {
            return new ForwardToItemStateListener();
        }

        public class ForwardToItemStateListener : ItemStateListener
        {
            public ForwardToItemStateListener()
            {
            }
            public virtual void itemStateChanged(Item item)
            {
                ItemChangedUtil.requestForwardToPropertyItem(item);
            }
        }
    }
}
