/*
 * Builds a collapsible group with one icon-and-checkbox row per category and shows in its title
 * how many categories are ticked. fill creates the rows when the group is added to a form. Each
 * checkbox keeps its category in mTag and is also indexed by category id, so a selection can be
 * read back by walking the boxes or set by id. Any box change recomputes the whole selection
 * through onSelectedCategoriesInternal. That method updates the title and, unless mDuringFill is
 * set, passes the selection to the subclass's onSelectedCategories.
 */
using javax.microedition.lcdui;

using java.lang;
using java.util;
using pelvabex.util;
using pelvabex.lang;

using valderen.microedition.lcdui;
using valderen.mapobject.importer;
using valderen.mapobject.gui;

namespace valderen.mapobject.gui {
public abstract class PoiCategoriesItem : valderen.microedition.lcdui.CollapsibleItemGroup {
    /// <summary>
    /// Kept in the order the categories were appended, which fixes the order getSelectedCategories
    /// returns.
    /// </summary>
    public pelvabex.util.VectorNS<valderen.microedition.lcdui.CheckBoxItem> categoryCheckBoxes;
    public java.util.HashMap<java.lang.Integer, valderen.microedition.lcdui.CheckBoxItem> categoryCheckBoxesByCategory;
    /// <summary>
    /// While true, selection changes still update the title but are not reported to
    /// onSelectedCategories.
    /// </summary>
    public bool mDuringFill;
    public static string Titel = pelvabex.lang.StringTable.mPoiCategories;
    public abstract void onSelectedCategories(pelvabex.util.VectorNS<java.lang.Integer> newCategories);
    private void initMembers() {
        categoryCheckBoxes = new pelvabex.util.VectorNS<valderen.microedition.lcdui.CheckBoxItem>();
        categoryCheckBoxesByCategory = new java.util.HashMap<java.lang.Integer, valderen.microedition.lcdui.CheckBoxItem>();
    }
    /// <summary>
    /// The "(10/10)" suffix is only a placeholder; fill replaces it with the real count.
    /// </summary>
    public PoiCategoriesItem() : base(Titel + " (10/10)", new javax.microedition.lcdui.Item[0]) {
        initMembers();
    }
    public virtual void onSelectedCategoriesInternal(pelvabex.util.VectorNS<java.lang.Integer> newCategories) {
        if (!mDuringFill) {
            onSelectedCategories(newCategories);
        }
        int count = newCategories.size();
        // Counts below 10 are padded to two digits, so 3 ticked of 25 gives "(03/25)"; counts of
        // 10 or more are shown as they are.
        string countText = count < 10 ? "0" + count : java.lang.StringJava.valueOf(count);
        setTitel(Titel + " (" + countText + "/" + categoryCheckBoxes.size() + ")");
    }
    public virtual void fill() {
        mDuringFill = true;
        foreach (valderen.mapobject.importer.OsmCategories.OsmCategory category in valderen.mapobject.importer.OsmCategories.getInstance().getAll()) {
            javax.microedition.lcdui.Image icon = null;
            if (category.getIconName() != null) {
                icon = pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.ListsStyleNoBoxSmall, pelvabex.util.IconState.Default, category.getIconName());
            } else {
                // Categories without an icon name get this default icon.
                icon = pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.ListsStyleNoBoxSmall, pelvabex.util.IconState.Default, "wp.svg");
            }
            javax.microedition.lcdui.ImageItem iconItem = new javax.microedition.lcdui.ImageItem((string)null, icon, 0, (string)null);
            valderen.microedition.lcdui.CheckBoxItem checkBox = new PoiCategoriesItem.CategoryCheckBox(category.getName(), this);
            // getSelectedCategories casts mTag back to the category type, so the tag has to stay
            // set.
            checkBox.mTag = category;
            categoryCheckBoxes.add(checkBox);
            categoryCheckBoxesByCategory.put(new java.lang.Integer(category.getCategory()), checkBox);
            append(new valderen.microedition.lcdui.HorizontalGrouper(new valderen.microedition.lcdui.GrouperItem[]{new valderen.microedition.lcdui.GrouperItem(iconItem, 1), new valderen.microedition.lcdui.GrouperItem(checkBox, 99)}));
        }
        // Called with an empty selection while mDuringFill is still true, so the title becomes
        // "(00/N)" without notifying the subclass.
        onSelectedCategoriesInternal(new pelvabex.util.VectorNS<java.lang.Integer>());
        mDuringFill = false;
    }
    public override void addToForm(javax.microedition.lcdui.Form form) {
        // The base call attaches the group to the form first, so rows appended by fill go straight
        // into the form when the group is expanded.
        base.addToForm(form);
        fill();
    }
    public virtual void setSelectedCategories(pelvabex.util.VectorNS<java.lang.Integer> categories) {
        // Ids with no checkbox are logged and skipped instead of failing the whole call.
        mDuringFill = true;
        foreach (java.lang.Integer category in categories) {
            valderen.microedition.lcdui.CheckBoxItem checkBox = categoryCheckBoxesByCategory.get(category);
            if (checkBox != null) {
                checkBox.setSelectedIndex(true);
            } else {
                pelvabex.util.Log.logErrorNoUi("No checkbox found for category \"" + category + "\"!");
            }
        }
        mDuringFill = false;
    }
    public virtual pelvabex.util.VectorNS<java.lang.Integer> getSelectedCategories() {
        pelvabex.util.VectorNS<java.lang.Integer> selected = new pelvabex.util.VectorNS<java.lang.Integer>();
        foreach (valderen.microedition.lcdui.CheckBoxItem checkBox in categoryCheckBoxes) {
            if (checkBox.isSelected()) {
                // mTag was set to the category object in fill, which makes this cast valid.
                valderen.mapobject.importer.OsmCategories.OsmCategory category = (valderen.mapobject.importer.OsmCategories.OsmCategory) checkBox.mTag;
                selected.add((java.lang.Integer) category.getCategory());
            }
        }
        return selected;
    }
    public class CategoryCheckBox : valderen.microedition.lcdui.CheckBoxItem {
        private PoiCategoriesItem mOwner;
        public CategoryCheckBox(string text, PoiCategoriesItem owner) : base(text) {
            this.mOwner = owner;
        }
        public CategoryCheckBox(string text, object value, PoiCategoriesItem owner) : base(text, value) {
            this.mOwner = owner;
        }
        /// <summary>
        /// Rebuilds the full selection from every box instead of passing only the box that changed.
        /// </summary>
        public override void onSelectedChanged() {
            mOwner.onSelectedCategoriesInternal(mOwner.getSelectedCategories());
        }
    }
}
}
