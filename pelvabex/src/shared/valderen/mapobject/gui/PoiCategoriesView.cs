/*
 * A form lets the user toggle POI visibility and pick POI categories, and reports both choices
 * through two abstract callbacks. fill builds a show-POIs checkbox that reports to
 * onPoisVisibilityChanged. It also builds a PoiCategoriesItem group whose selection changes reach
 * onSelectedPoiCategoriesChanged. When the form is constructed with fill false, fill must run
 * before refreshState, because refreshState uses both fields.
 */
using shared.valderen.mapobject.importer;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using javax.microedition.lcdui;
using java.lang;
using shared.valderen.lang;
using java.util;
namespace shared.valderen.mapobject.gui
{ 
public abstract class PoiCategoriesView : FormLegacy
{

    public CheckBoxItem mShowPois;
    public PoiCategoriesItem mPoiCategoriesItem;

    public PoiCategoriesView(VectorNS<java.lang.Integer> activeCategories, bool poisVisible, bool fill)
      : base(StringTable.mPoiCategories)
    {
      if (fill)
        this.fill(activeCategories, poisVisible);
    }

    public virtual void refreshState(VectorNS<java.lang.Integer> activeCategories, bool poisVisible)
    {
      // Only ticks categories; ones missing from activeCategories are left as they are.
      mPoiCategoriesItem.setSelectedCategories(activeCategories);
      mShowPois.setSelectedIndex(poisVisible);
      
    }

    public virtual void fill(VectorNS<java.lang.Integer> activeCategories, bool poisVisible)
    {
      try
      {
        mShowPois = new ShowPoisCheckBox(StringTable.mShowPois, null, true, this);
        mShowPois.setSelectedIndex(poisVisible);
        append(mShowPois);

        // make group for this categories
        mPoiCategoriesItem = new PoiCategoriesItem__1(this);
        mPoiCategoriesItem.setItemStateStorage(
          "poicategories.item", global::valderen.util.LibMain.getContext().getItemStateStorage());
        mPoiCategoriesItem.setCollapsed(false);
        // addToForm creates the category checkboxes, so it has to come before
        // setSelectedCategories, which looks them up.
        mPoiCategoriesItem.addToForm(this);
        mPoiCategoriesItem.setSelectedCategories(activeCategories);

        
        
      }
      catch (System.Exception e)
      {
        // Errors are only logged, so the form may end up holding only some of the items and either
        // field may still be null.
        Log.logErrorNoUi(System.ExceptionEx.getMessage(e), e);
      }
    }

    public class ShowPoisCheckBox : CheckBoxItem
    {
      public ShowPoisCheckBox(string p0, PoiCategoriesView This_xx_PoiCategoriesView_0)
        : base(p0){
      this.This_xx_PoiCategoriesView_0 = This_xx_PoiCategoriesView_0;
      }

      public ShowPoisCheckBox(string p0, object p1, PoiCategoriesView This_xx_PoiCategoriesView_0)
        : base(p0, p1){
      this.This_xx_PoiCategoriesView_0 = This_xx_PoiCategoriesView_0;
      }

      public ShowPoisCheckBox(string p0, object p1, bool p2, PoiCategoriesView This_xx_PoiCategoriesView_0)
        : base(p0, p1, p2){
      this.This_xx_PoiCategoriesView_0 = This_xx_PoiCategoriesView_0;
      }

      PoiCategoriesView This_xx_PoiCategoriesView_0;

      public override void onSelectedChanged()
      {
        // if this is NOT the initial call (e.g during fill())

          if (This_xx_PoiCategoriesView_0.mPoiCategoriesItem != null)
        {
            This_xx_PoiCategoriesView_0.onPoisVisibilityChanged(This_xx_PoiCategoriesView_0.mShowPois.isSelected());
        }
      }
    }

    public class PoiCategoriesItem__1 : PoiCategoriesItem
    {
      public PoiCategoriesItem__1(PoiCategoriesView This_xx_PoiCategoriesView_0)
      {
      this.This_xx_PoiCategoriesView_0 = This_xx_PoiCategoriesView_0;
      }

      PoiCategoriesView This_xx_PoiCategoriesView_0;

      public override void onSelectedCategories(VectorNS<java.lang.Integer> newCategories)
      {
          if (This_xx_PoiCategoriesView_0.mPoiCategoriesItem != null)
        {
            // Reports the group's current selection, read from its checkboxes, rather than the
            // list passed in.
            This_xx_PoiCategoriesView_0.onSelectedPoiCategoriesChanged(this.getSelectedCategories());
        }
      }
    }

        public abstract void onSelectedPoiCategoriesChanged(VectorNS<java.lang.Integer> newCategories);

        public abstract void onPoisVisibilityChanged(bool poisVisible);

    }
}
