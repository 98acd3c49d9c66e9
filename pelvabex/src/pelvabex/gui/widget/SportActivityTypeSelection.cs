/*
 * Shows a popup form holding a single activity type picker preset to a given value, and reports
 * the chosen type when the user confirms. The form is its own command listener: any command closes
 * it, and only OK passes the current selection to onSportActivityTypeSelected, which is empty
 * here, so a subclass supplies the reaction.
 */
namespace pelvabex.gui.widget
{
    using SportActivityType = shared.valderen.calories.config.SportActivityType;
    using Command = javax.microedition.lcdui.Command;
    using CommandListener = javax.microedition.lcdui.CommandListener;
    using Displayable = javax.microedition.lcdui.Displayable;
    using Form = javax.microedition.lcdui.Form;
    using VisualisationMode = shared.valderen.microedition.lcdui.VisualisationMode;
    using HelpInfo = shared.valderen.util.HelpInfo;
    using pelvabex.gui;

    public class SportActivityTypeSelection : Form, CommandListener
    {

        public SportActivityTypeItem sportActivityTypeItem;

        public SportActivityTypeSelection(SportActivityType activityType) : base(HelpInfo.HelpTrackOperations_ChangeActivity.getName(), VisualisationMode.DisplayAsPopup)
        {
            this.addCommand(GuiMaster.BACK_CMD);
            this.addCommand(GuiMaster.OK_CMD);
            this.setCommandListener(this);
            this.sportActivityTypeItem = new SportActivityTypeItem(false);
            this.sportActivityTypeItem.setSelectedObject(activityType);
            this.append(this.sportActivityTypeItem.getItem());
        }

        public virtual void commandAction(Command c, Displayable d)
        {
            // Hidden before the command is checked, so Back or any other command also closes the
            // popup, just without a result.
            this.hideDisplayable();
            if (c == GuiMaster.OK_CMD)
            {
                // The picker returns an object; the cast relies on it holding activity types, as
                // set up in the constructor.
                this.onSportActivityTypeSelected((SportActivityType) this.sportActivityTypeItem.getSelectedObject());
            }
        }

        public virtual void onSportActivityTypeSelected(SportActivityType activityType)
        {
        }
    }
}
