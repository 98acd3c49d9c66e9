/*
 * Builds a collapsible group with one icon-and-checkbox row per POI category, and keeps its title
 * showing how many boxes are ticked, such as "(03/25)". The rows are created by fill when the
 * group is added to a form. Each checkbox change makes the group re-read every box and pass the
 * list to onSelectedCategoriesInternal. That method refreshes the title and, unless mDuringFill is
 * set, calls the subclass hook onSelectedCategories. setSelectedCategories looks boxes up by
 * numeric category, so it only finds them after fill has run.
 */
using shared.valderen.util;
using shared.valderen.mapobject.importer;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using java.util;
using valderen.util;
namespace shared.valderen.mapobject.gui
{ 
public abstract class PoiCategoriesItem : CollapsibleItemGroup
{

    public static string Titel = StringTable.mPoiCategories;

    /// <summary>
    /// Checkboxes in poiCategories order; the size of this list is the denominator of the title
    /// count.
    /// </summary>
    public VectorNS<CheckBoxItem> categoryCheckBoxes;
    /// <summary>
    /// The same checkboxes keyed by numeric category; fill fills this map and setSelectedCategories
    /// reads it.
    /// </summary>
    public HashMap<java.lang.Integer, CheckBoxItem> categoryCheckBoxesByCategory;

    /// <summary>
    /// While true, selection changes still update the title but are not reported through
    /// onSelectedCategories.
    /// </summary>
    public bool mDuringFill = false;

    void initMembers()
    {
      this.categoryCheckBoxes = new VectorNS<CheckBoxItem>();
      this.categoryCheckBoxesByCategory = new HashMap<java.lang.Integer, CheckBoxItem>();
    }

    public PoiCategoriesItem()
      : base(Titel + " (10/10)", new javax.microedition.lcdui.Item[0], false)
    {
      initMembers();
    }

    public abstract void onSelectedCategories(VectorNS<java.lang.Integer> newCategories);

    public virtual void onSelectedCategoriesInternal(VectorNS<java.lang.Integer> newCategories)
    {
      if (!mDuringFill)
        onSelectedCategories(newCategories);
      int selCount = newCategories.size();
      // Pads one-digit counts with a zero: 3 selected of 25 gives "(03/25)", and 12 gives
      // "(12/25)".
      string selCountStr = (selCount) < 10
          ? "0" + (selCount + "")
          : (selCount + "");


      setTitel(Titel + " (" + selCountStr + "/" + categoryCheckBoxes.size() + ")");
    }

    public virtual void fill()
    {
      mDuringFill = true;
      foreach (OsmCategories.OsmCategory osmCat in OsmCategories.getInstance().getPoiCategories())
      {
        javax.microedition.lcdui.Image img = LibMain.getContext().getIcon(
	                LibMain.getContext().getIconStyleSet().ListsStyleNoBoxSmall,
	                shared.valderen.util.IconState.Default,	 osmCat.getIconName() != null ? osmCat.getIconName() : "wp.svg");
        javax.microedition.lcdui.ImageItem imageItem = new javax.microedition.lcdui.ImageItem(null, img, 0, null);

        CheckBoxItem chkItem = new CategoryCheckBox(osmCat.getName(), null, true, this);
        // The tag holds the category, so getSelectedCategories can map a ticked box back to its
        // number.
        chkItem.mTag = osmCat;
        categoryCheckBoxes.add(chkItem);
        // A second category with the same number would replace the earlier box in this map, but
        // not in categoryCheckBoxes.
        categoryCheckBoxesByCategory.put(new java.lang.Integer(osmCat.getCategory()), chkItem);

        append(new HorizontalGrouper
          (new GrouperItem[] {new GrouperItem(imageItem, 1), new GrouperItem(chkItem, 99)}
          ));
      }
      // Sets the first real title from an empty list, giving "(00/25)" for 25 categories;
      // mDuringFill keeps this call from reaching onSelectedCategories.
      onSelectedCategoriesInternal(new VectorNS<java.lang.Integer>());
      mDuringFill = false;
    }

    public class CategoryCheckBox : CheckBoxItem
    {
      public CategoryCheckBox(string p0, PoiCategoriesItem This_xx_PoiCategoriesItem_0)
        : base(p0){
      this.This_xx_PoiCategoriesItem_0 = This_xx_PoiCategoriesItem_0;
      }

      public CategoryCheckBox(string p0, object p1, PoiCategoriesItem This_xx_PoiCategoriesItem_0)
        : base(p0, p1){
      this.This_xx_PoiCategoriesItem_0 = This_xx_PoiCategoriesItem_0;
      }

      public CategoryCheckBox(string p0, object p1, bool p2, PoiCategoriesItem This_xx_PoiCategoriesItem_0)
        : base(p0, p1, p2){
      this.This_xx_PoiCategoriesItem_0 = This_xx_PoiCategoriesItem_0;
      }

      PoiCategoriesItem This_xx_PoiCategoriesItem_0;

      public override void onSelectedChanged()
      {
          // Passes the full current selection, not just this box, so the count in the title always
          // reflects every box.
          This_xx_PoiCategoriesItem_0.onSelectedCategoriesInternal(This_xx_PoiCategoriesItem_0.getSelectedCategories());
      }
    }

    public override void addToForm(javax.microedition.lcdui.FormLegacy form)
    {
      base.addToForm(form);
      // The rows exist only after this call, so setSelectedCategories called earlier finds no
      // boxes and logs one error per category.
      fill();
    }

    public virtual void setSelectedCategories(VectorNS<java.lang.Integer> categories)
    {
      mDuringFill = true;
      // Only ticks the listed categories; boxes that are not in the list keep their state, and
      // unknown numbers are logged and skipped.
      for (int i = 0; i < categories.size(); i++)
      {
        java.lang.Integer category = categories.elementAt(i);
        CheckBoxItem cbItem =
            categoryCheckBoxesByCategory.get(category);
        if (cbItem != null)
          cbItem.setSelectedIndex(true);
        else
          Log.logErrorNoUi("No checkbox found for category \"" + category + "\"!");
      }

      mDuringFill = false;
    }

    public virtual VectorNS<java.lang.Integer> getSelectedCategories()
    {
      VectorNS<java.lang.Integer> newCats = new VectorNS<java.lang.Integer>();
      // The result follows checkbox order, which is poiCategories order, not the order in which
      // categories were set.
      for (int i = 0; i < categoryCheckBoxes.size(); i++)
      {
        CheckBoxItem cbItem = categoryCheckBoxes.elementAt(i);
        if (cbItem.isSelected())
        {
          shared.valderen.mapobject.importer.OsmCategories.OsmCategory osmCat
                  = (shared.valderen.mapobject.importer.OsmCategories.OsmCategory) cbItem.mTag;
          newCats.add(new java.lang.Integer(osmCat.getCategory()));
        }

      }
      return newCats;
    }


  }
}
