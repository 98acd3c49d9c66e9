/*
 * Popup form that lists every registered color as a colored button, newest first, because fill
 * walks ColorManager's array backwards. Choosing a button hides the form and passes its entry to
 * onColorSelected. User-defined entries also carry a delete command that unregisters the color and
 * refills the list. The new-color command opens a compose view whose result is registered with
 * ColorManager and shown after a refill.
 */
using javax.microedition.lcdui;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;

namespace pelvabex.color
{
  public abstract class ColorSelectionView : Form, CommandListener
  {
    public static Command CmdNewColor = new Command(StringTable.mColorNewName, Command.OK, 1);
    /// <summary>
    /// Shared static command; ColorButtonItem compares against this instance to tell a delete apart
    /// from a selection.
    /// </summary>
    public static ItemButtonCommand CmdDeleteColor = new ItemButtonCommand( "x", Command.ITEM, 99);

    public abstract void onColorSelected(ColorEntry color);
    
    public ColorSelectionView() : base(StringTable.mColorSelectionTitle, VisualisationMode.DisplayAsPopup)
    {
      this.addCommand(GuiMaster.BACK_CMD);
      this.addCommand(ColorSelectionView.CmdNewColor);
      this.setCommandListener(this);

      fill();
    }

    public virtual void showDisplayable()
    {
      showDisplayable(null);
    }

    public override void hide()
    {
      hideDisplayable();
    }

    public virtual void fill()
    {
      // Clears the form first, so a refill after an add or delete does not duplicate items.
      this.deleteAll();

      ColorEntry[] allColors = ColorManager.getInstance().getColors();
      // Reverse order puts the most recently registered colors, after the built-ins, at the top.
      for (int i = allColors.Length - 1 ; i >= 0 ; i--)
      {
        append( createColorItem( allColors[i]));
      }     
    }

    public virtual shared.valderen.microedition.lcdui.ButtonItem createColorItem( ColorEntry colorEntry)
    {

      shared.valderen.microedition.lcdui.ButtonItem item = new ColorSelectionView.ColorButtonItem(colorEntry.mColorName, colorEntry, this);

      ColorItem.applyColor(item, colorEntry.mColorValue);

      // Only user-defined colors can be deleted; built-ins get no delete command.
      if (colorEntry.mUserDefined)
      {
        item.addCommand(CmdDeleteColor);
      }

      return item;
    }

    public virtual void commandAction(Command c, Displayable disp)
    {

      if (c == GuiMaster.BACK_CMD)
      {
        hide();
      }
      else if (c == ColorSelectionView.CmdNewColor)
      {
        ColorComposeView view = new ColorSelectionView.RegisterColorComposeView(this);
        view.showDisplayable();
      }
    }

    public class ColorButtonItem : shared.valderen.microedition.lcdui.ButtonItem
    {
      private ColorEntry colorEntry;
      private ColorSelectionView This_xx_ColorSelectionView_0;
      public ColorButtonItem(string p0, ColorEntry colorEntry, ColorSelectionView This_xx_ColorSelectionView_0)
              : base(p0)
      {
        this.colorEntry = colorEntry;
        this.This_xx_ColorSelectionView_0 = This_xx_ColorSelectionView_0;
      }
      public ColorButtonItem(string p0, string p1, ColorEntry colorEntry, ColorSelectionView This_xx_ColorSelectionView_0)
              : base(p0, p1)
      {
        this.colorEntry = colorEntry;
        this.This_xx_ColorSelectionView_0 = This_xx_ColorSelectionView_0;
      }
      public override void commandAction(Command c, Item item)
      {
        // Any command other than delete selects this button's color.
        if (c == CmdDeleteColor)
        {
          ColorManager.getInstance().unregisterColor(colorEntry);
          This_xx_ColorSelectionView_0.fill();
        }
        else
        {
          // Hides before the callback, the same order ColorComposeView uses on save.
          This_xx_ColorSelectionView_0.hide();
          This_xx_ColorSelectionView_0.onColorSelected(colorEntry);
        }
      }
    }
    public class RegisterColorComposeView : ColorComposeView
    {
      private ColorSelectionView This_xx_ColorSelectionView_0;
      public RegisterColorComposeView(ColorSelectionView This_xx_ColorSelectionView_0)
      {
        this.This_xx_ColorSelectionView_0 = This_xx_ColorSelectionView_0;
      }
      public override void onColorComposed(ColorEntry color)
      {
        // registerColor also saves user colors to the properties. The compose view has already
        // restored this selection view, which is refilled to show the new entry.
        ColorManager.getInstance().registerColor(color);
        This_xx_ColorSelectionView_0.fill();
      }
    }
  }
}
