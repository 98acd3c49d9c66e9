/*
 * Form for composing a color from four popup percent choices (red, green, blue and alpha, in steps
 * of 10) plus a name, previewed in a ColorItem. itemStateChanged keeps these in sync: a change to
 * the preview moves the choices to the nearest steps, while a change to any other item rebuilds
 * the preview color from the choices. Save hides the form and hands the composed ColorEntry to
 * onColorComposed, which subclasses implement. showDisplayable records the current screen so hide
 * can return to it.
 */
using System;
using javax.microedition.lcdui;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.color
{
  public abstract class ColorComposeView : FormLegacy, CommandListener, ItemStateListener
  {
    public static Command CmdSave = new Command(StringTable.mSave, Command.OK, 1);
    public Displayable mPreviousDisplayable;
    public ColorItem mCurrentColor;
    public TextField mColorName;
    public ChoiceGroup mRed;
    public ChoiceGroup mGreen;
    public ChoiceGroup mBlue;
    public ChoiceGroup mAlpha;
    /// <summary>
    /// Re-entrancy guard. Setting the preview calls notifyStateChanged and selecting choices can
    /// fire listeners, so nested calls return at once instead of looping.
    /// </summary>
    public bool mInStateChanged = false;
    public abstract void onColorComposed(ColorEntry color);

    public ColorComposeView() : base(StringTable.mColorComposeTitle)
    {
      this.addCommand(GuiMaster.BACK_CMD);
      this.addCommand(ColorComposeView.CmdSave);
      this.setCommandListener(this);
      this.setItemStateListener(this);

      // Eleven entries from 0 to 100 in steps of 10, so values[3] is 30.
      string[] values = new string[11];
      for (int i = 0; i < values.Length; i++)
      {
        values[i] = ((int)(i * 10)) + "";
      }

      mRed = new ChoiceGroup(StringTable.mColorRed, Choice.POPUP, values, null);
      mGreen = new ChoiceGroup(StringTable.mColorGreen, Choice.POPUP, values, null);
      mBlue = new ChoiceGroup(StringTable.mColorBlue, Choice.POPUP, values, null);
      mAlpha = new ChoiceGroup("%", Choice.POPUP, values, null);

      HorizontalGrouper.create(mRed,mGreen,mBlue,mAlpha).appendToForm(this);      

      mCurrentColor = new ColorItem(StringTable.mColorCurrent, null);
      this.append(mCurrentColor);

      mColorName = new TextField(StringTable.mColorName,"",50,TextField.ANY);
      this.append(mColorName);

      // Runs the preview branch once, so the choices start out matching the default color.
      this.itemStateChanged(this.mCurrentColor);
    }

    public virtual void showDisplayable()
    {
      // Must run before hide, which restores this saved screen.
      mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
      GuiMaster.getDefaultDisplay().setCurrent(this);
    }

    public override void hide()
    {
      GuiMaster.getDefaultDisplay().setCurrent(mPreviousDisplayable);
    }

    public virtual void commandAction(Command c, Displayable disp)
    {
      if (c == GuiMaster.BACK_CMD)
      {
        hide();
      }
      else if (c == ColorComposeView.CmdSave)
      {
        // Hides first, so the subclass callback runs with the previous screen already restored.
        hide();
        onColorComposed(mCurrentColor.getColor());
      }
    }

    public virtual void itemStateChanged(Item item)
    {
      if (mInStateChanged) { return; }

      try
      {
        mInStateChanged = true;
        if (item == mCurrentColor)
        {
          ColorEntry current = mCurrentColor.getColor();
          // Replaces the preview's entry with a fresh copy that has the same value and name.
          mCurrentColor.setColor(new ColorEntry(current.mColorValue, current.mColorName));

          setColor(mRed, current.getRed());
          setColor(mGreen, current.getGreen());
          setColor(mBlue, current.getBlue());
          setColor(mAlpha, current.getAlpha());
        }
        else
        {
          // change if new ColorName or color was selected!
          string name = mColorName.getString();
          if (name == null || name.Length == 0)
          {
            name = StringTable.mColorNewName;
          }

          // Maps percent to 0-255 with integer division: 50 gives 50*255/100 = 127, and 100 gives
          // 255.
          int r = java.lang.IntegerJava.parseInt(mRed.getString(mRed.getSelectedIndex())) * 255 / 100;
          int g = java.lang.IntegerJava.parseInt(mGreen.getString(mGreen.getSelectedIndex())) * 255 / 100;
          int b = java.lang.IntegerJava.parseInt(mBlue.getString(mBlue.getSelectedIndex())) * 255 / 100;
          int a = java.lang.IntegerJava.parseInt(mBlue.getString(mAlpha.getSelectedIndex())) * 255 / 100;

          int colorE = ColorEntry.composeColor(r, g, b, a);
          mCurrentColor.setColor(new ColorEntry(colorE, name));
        }
      }
      catch (Exception e)
      {
        Log.logError("#ColorChanged", e);
      }
      finally
      {
        mInStateChanged = false;
      }
    }

    public static void setColor(ChoiceGroup item, int colorE)
    {
      // Inverse mapping back to percent. For example, 200 gives 200*100/255 = 78, whose nearest
      // step is 80.
      int c = colorE * 100 / 255;
      int len = item.size();
      // The starting distance exceeds any possible difference, so the first entry always becomes
      // the candidate. Only a strictly smaller distance replaces it, so ties keep the lower step.
      // An empty group leaves minidx at -1 and selects nothing.
      int mindist = (9999);
      int minidx = (-1);
      for (int i = 0; i < len; i++)
      {
        int co = java.lang.IntegerJava.parseInt(item.getString(i));
        int dif = c - co;
        if (dif < 0) { dif = (-1) * dif; }
        if (dif < mindist) { minidx = i; mindist = dif; }
      }

      if (minidx >= 0)
      {
        item.setSelectedIndex(minidx, true);
      }
    }

  }
}
