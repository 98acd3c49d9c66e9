/*
 * Shows a form that slides in from the top for one navigation command, with the command type's
 * arrow icon and a line giving the distance in metres rounded to tens. show builds the form and
 * the distance item. updateDistance and hide only act once show has run, so before that they do
 * nothing.
 */
using System;
using pelvabex.apps.common;
using pelvabex.gui;

namespace pelvabex.nav.gui
{
  using java.lang;
  using javax.microedition.lcdui;
  using shared.valderen.location;
  using shared.valderen.lang;
  using shared.valderen.mapobject;
  using shared.valderen.microedition.lcdui;
  using shared.valderen.nav;
  using shared.valderen.microedition;
  using shared.valderen.util;

  using StringTable = shared.valderen.lang.StringTable;
  using String = System.String;
  using Form = javax.microedition.lcdui.Form;

  public class NavCommandInfoPane
    : ObjectJava
  {

    public INavCommand mNavCommand;
    public FormLegacy mForm;
    public StringItem mDistance;

    public virtual INavCommand getNavCommand()
    {
      return this.mNavCommand;
    }


    public NavCommandInfoPane(INavCommand cmd)
    {
      this.mNavCommand = cmd;
    }

    public virtual void updateDistance(double distanceM)
    {
      if (this.mDistance != null)
      {
        this.mDistance.setText(NavCommandInfoPane.formatDistance(distanceM));
      }
    }

    /// <summary>
    /// Rounds to the nearest 10 m: 1234 gives 123.4 + 0.5 = 123.9, truncated to 123, so "1230m",
    /// while 1235 gives "1240m". The int cast truncates toward zero, so -14 gives "0m".
    /// </summary>
    public static string formatDistance(double distanceM)
    {
      return (((int)((distanceM / 10 + 0.5)) * 10) + "m");
    }

    public virtual void show()
    {
      this.mForm = new FormLegacy("Info");

      int iconSize = valderen.resource.ResourceHelper.getIconSize();
      // The icon is drawn at three times the platform icon size, centered with no box.
      javax.microedition.lcdui.Image image = pelvabex.util.Icons.getIcon(new IconStyle(iconSize * 3, iconSize * 3, IconStyle.BackgroundStyle.NoBoxCenter), IconState.Active, this.mNavCommand.getNavCommandType().getNavImageName());
      ImageItem iitem = new ImageItem(null, image, ImageItem.LAYOUT_DEFAULT, "");

      StringItem sitem = new StringItem(null, "");
      sitem.setRelativeFontSize(1.0f);

      // The icon and an empty text item share one row in a 30 to 60 ratio. The distance item goes
      // on its own line below and stays empty until updateDistance.
      HorizontalGrouper hgroup = new HorizontalGrouper(new GrouperItem[] { 
        new GrouperItem(iitem, 30), new GrouperItem(sitem, 60)
      });
      hgroup.appendToForm(this.mForm);
      this.mDistance = new StringItem(null, "");
      this.mForm.append(this.mDistance);

      this.mForm.showTopAnimated(GuiMaster.getInstance().mLayerCanvas, 10, new AnimationParameters(AnimationParameters.AnimationType.ShiftFromTop).setOpaque(true));
    }

    public virtual void hide()
    {
      if (this.mForm != null)
        this.mForm.hideAnimated();
    }
  }
}
