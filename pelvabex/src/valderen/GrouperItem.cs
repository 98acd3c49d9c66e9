/*
 * Pairs a UI item with a layout weight and a vertical alignment value taken from the three
 * constants. Constructors default the weight to 1 and the alignment to center when these are not
 * given.
 */
namespace valderen
{
	namespace microedition
	{
		namespace lcdui
		{
            using Item = javax.microedition.lcdui.Item;

            public class GrouperItem : java.lang.ObjectJava
            {
                /// <summary>
                /// Stored as given with no range check, so zero or negative weights pass through.
                /// </summary>
                public int mWeight;
                public Item mItem;
                public const int VERTICALALIGNMENT_CENTER = 0;
                public const int VERTICALALIGNMENT_BOTTOM = 1;
                public const int VERTICALALIGNMENT_TOP = 2;
                /// <summary>
                /// Meant to hold one of the VERTICALALIGNMENT values, but the three-argument
                /// constructor accepts any int.
                /// </summary>
                public int mGravity;
                public GrouperItem(Item item, int weight)
                {
                    this.mItem = item;
                    this.mWeight = weight;
                    this.mGravity = VERTICALALIGNMENT_CENTER;
                }

                public GrouperItem(Item item, int weight, int gravity)
                {
                    this.mItem = item;
                    this.mWeight = weight;
                    this.mGravity = gravity;
                }

                public GrouperItem(Item item)
                {
                    this.mItem = item;
                    this.mWeight = 1;
                    this.mGravity = VERTICALALIGNMENT_CENTER;
                }
            } //class
        } //package
	} //package
} //package
