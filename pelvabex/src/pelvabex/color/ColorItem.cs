/*
 * Button that shows a ColorEntry as its text and background, picking black or white text for
 * contrast. Clicking opens a color selection view whose choice is written back through setColor,
 * which also raises a state change so a listening form can react.
 */
using javax.microedition.lcdui;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;

namespace pelvabex.color
{
  public class ColorItem : SimpleButton, ItemCommandListener
  {
    public ColorEntry mSelectedColor = null;

    public ColorItem(string label, ColorEntry color) : base(label, "")
    {
      // A null color falls back to ColorManager.Default.
      if (color == null) { color = ColorManager.Default; }

      this.setColor(color);
    }

    public virtual void setColor(ColorEntry color)
    {
      mSelectedColor = color;
      this.setButtonText(color.mColorName);
      applyColor(this, color.mColorValue);
      this.notifyStateChanged();
    }

    public virtual ColorEntry getColor()
    {
      return mSelectedColor;
    }

    public override void onClick()
    {
      ColorSelectionView view = new ColorItem.SetColorSelectionView(this);
      view.showDisplayable();
    }

    public static void applyColor(Item item, int color)
    {
      // Only items that support extended styling are colored; any other item is left unchanged.
      IItemEx ix = ItemExHelper.toItemEx(item);
      if (ix != null)
      {
        int r = (color >> 0x10) & 0xff;
        int g = (color >> 0x08) & 0xff;
        int b = (color >> 0x00) & 0xff;
        // Sum of how far each channel is from 255; below 50 means a very light background, so the
        // text goes black. For example, 0xf0f0f0 gives 765-720 = 45 and black text, while darker
        // colors get white text.
        int rest = (3 * 0xff) - r - g - b;

        ix.setItemBackgroundColor(color);
        ix.setItemTextColor((rest < 50) ? unchecked((int)0xff000000) : unchecked((int)0xffffffff));
      }
    }
    public class SetColorSelectionView : ColorSelectionView
    {
      private ColorItem This_xx_ColorItem_0;
      public SetColorSelectionView(ColorItem This_xx_ColorItem_0)
      {
        this.This_xx_ColorItem_0 = This_xx_ColorItem_0;
      }
      public override void onColorSelected(ColorEntry color)
      {
        This_xx_ColorItem_0.setColor(color);
      }
    }

  }
}
