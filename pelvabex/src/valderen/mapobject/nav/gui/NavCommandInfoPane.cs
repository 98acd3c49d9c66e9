/*
 * Shows an animated info form for one navigation command, with its icon and text side by side and
 * a distance line below. The constructor only stores the command. show() builds the form and the
 * distance item, so updateDistance and hide do nothing until show() has run.
 */
using valderen.microedition.lcdui;
using valderen.resource;
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.track;
using pelvabex.util;

using java.lang;

using javax.microedition.lcdui;

namespace valderen.mapobject.nav.gui {
    public class NavCommandInfoPane : ObjectJava {
        public INavCommand mNavCommand;
        public Form        mForm;
        public StringItem  mDistance;

        public virtual INavCommand getNavCommand() {
            return mNavCommand;
        }
        public NavCommandInfoPane(INavCommand cmd) {
            mNavCommand = cmd;
        }

        public virtual void updateDistance(double distanceM) {
            if (mDistance != null) {
                mDistance.setText(formatDistance(distanceM));
            }
        }

        /** Format meters rounded to 10m (5 => 10m; 150 => 150m; 2054 => 2050m) */
        public static string formatDistance(double distanceM) {
            // The cast truncates toward zero after adding 0.5. 2054 gives 205.9, then 205, then
            // 2050. 5 gives 10, and 4 gives 0.
            string dist1 = "" + ((int)(distanceM / 10 + 0.5)*10);
            string dist2 = dist1 + "m";
            return dist2;
        }

        public virtual void show() {
            mForm = new Form("Info");

            // The icon is drawn three times the standard icon size, centred without a box.
            int imgSize = ResourceHelper.getIconSize();
            IconStyle style =
                new IconStyle(imgSize * 3, imgSize * 3, IconStyle.BackgroundStyle.NoBoxCenter);
            javax.microedition.lcdui.Image img =
                Icons.getIcon(style, IconState.Active, mNavCommand.getNavCommandType().getNavImageName());
            ImageItem icon = new ImageItem(null, img, 0, "");
            StringItem label = new StringItem(null, mNavCommand.getText());
            label.setRelativeFontSize(1.0f);

            HorizontalGrouper h = new HorizontalGrouper(new GrouperItem[] {
                                                            new GrouperItem(icon, 30),
                                                            new GrouperItem(label, 60), });
            h.appendToForm(mForm);

            // Each show() replaces mForm and mDistance, so later updates reach only the newest
            // form.
            mDistance = new StringItem(null, "");
            mForm.append(mDistance);

            mForm.showTopAnimated(GuiMaster.getInstance().mLayerCanvas, 10, new AnimationParameters(AnimationParameters.AnimationType.ShiftFromTop).setOpaque(true));
        }

        public virtual void hide() {
            if (mForm != null) {
                mForm.hideAnimated();
            }
        }
    }
}
