/*
 * Holds a form item together with an integer weight and a vertical alignment chosen from the three
 * constants, for use when items are laid out in a group. Both constructors that omit gravity
 * default to centre alignment, and the one-argument constructor also uses weight 1.
 */
using valderen.microedition.lcdui;
using java.lang;

namespace shared.valderen.microedition.lcdui
{
    public class GrouperItem : ObjectJava
    {
        public int mWeight;
        public javax.microedition.lcdui.Item mItem;
        public int mGravity;

        public const int VERTICALALIGNMENT_CENTER = 0;
        public const int VERTICALALIGNMENT_BOTTOM = 1;
        public const int VERTICALALIGNMENT_TOP = 2;

        public GrouperItem(javax.microedition.lcdui.Item item, int weight)
        {
            mItem = item;
            mWeight = weight;
            mGravity = VERTICALALIGNMENT_CENTER;
        }

        public GrouperItem(javax.microedition.lcdui.Item item, int weight, int gravity)
        {
            mItem = item;
            mWeight = weight;
            mGravity = gravity;
        }

        public GrouperItem(javax.microedition.lcdui.Item item)
        {
            mItem = item;
            mWeight = 1;
            mGravity = VERTICALALIGNMENT_CENTER;
        }
    }
}
