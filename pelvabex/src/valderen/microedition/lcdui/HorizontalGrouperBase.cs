using System.Linq;
using shared.valderen.microedition.lcdui;

namespace valderen.microedition.lcdui {
    /// <summary>
    /// An item showing the controls of its grouped items side by side on a RelativeLayout: each
    /// gets a share of the width by its weight, the row is as high as the highest of them.
    /// </summary>
    public class HorizontalGrouperBase : javax.microedition.lcdui.Item {
        public GrouperItem[] mGroupedItems;

        public HorizontalGrouperBase(GrouperItem[] groupedItems) {
            mGroupedItems = groupedItems;
            GrouperItem[] shown = groupedItems.Where(g => g != null && g.mItem != null && g.mItem.Control != null).ToArray();
            RelativeLayout layout = new RelativeLayout();
            layout.Weights = shown.Select(g => g.mWeight).ToArray();
            int height = 0;
            foreach (GrouperItem g in shown) {
                layout.Controls.Add(g.mItem.Control);
                height = System.Math.Max(height, g.mItem.Control.Height);
            }
            layout.Height = height;
            Control = layout;
        }

        /// <summary>Adds the row to the form as one item.</summary>
        public virtual void appendToForm(javax.microedition.lcdui.FormLegacy form) {
            form.append(this);
        }
    }
}
