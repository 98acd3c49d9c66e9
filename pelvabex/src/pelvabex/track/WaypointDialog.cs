/*
 * Builds a waypoint form with a choice group of direction labels, followed by audio, photo and
 * coordinate buttons, and only GuiMaster's shared back command.
 */
using System;
using java.lang;

using javax.microedition.lcdui;


using shared.valderen.lang;

using shared.valderen.microedition.lcdui;

using pelvabex.gui;

namespace pelvabex.track
{
    public class WaypointDialog : FormLegacy, ItemStateListener, CommandListener
    {
        /// <summary>
        /// This is GuiMaster's back command object itself, not a new one, so comparisons with it
        /// match the command other screens use.
        /// </summary>
        public static Command CMD_BACK = GuiMaster.BACK_CMD;

        public ChoiceGroup mDirections;
        public  SimpleButton mBtnAudio;
        public  SimpleButton mBtnMedia;
        public  SimpleButton mBtnCoordinate;

        public WaypointDialog(String title)
            : base(title)
        {
            // The labels and titles are literal text with a leading #; they are not looked up in
            // StringTable, unlike the other views.
            String[] directions = { "#Keine", "#Geradeaus", "#Links", "#Halb links", "#Rechts", "#Halb rechts" };
            mDirections = ItemFactory.createChoiceGroupWithLineBreak("#Navigationsanweisung", 4, directions, null);

            mBtnAudio = new AudioButton("#Audio");
            mBtnMedia = new MediaButton("#Foto");
            mBtnCoordinate = new CoordinateButton("#Koordinaten");

            // Display order follows append order: directions first, then audio, photo and
            // coordinates.
            append(mDirections);
            append(mBtnAudio);
            append(mBtnMedia);
            append(mBtnCoordinate);

            // KommandoButtons hinzufügen
            addCommand(CMD_BACK);

            // The form is its own command listener, so the back command arrives at commandAction.
            setCommandListener(this);
        }

        public virtual void commandAction(Command c, Displayable d)
        {
        }

        public virtual void itemStateChanged(Item item)
        {
        }
        public class AudioButton : SimpleButton
        {
            public AudioButton(string p0):base(p0){}
            /// <summary>
            /// Each button offers both SimpleButton constructor forms; the dialog uses only the
            /// one-string form.
            /// </summary>
            public AudioButton(string p0, string p1):base(p0,p1){}

            public override void onClick()
            {
            }
        }
        public class MediaButton : SimpleButton
        {
            public MediaButton(string p0):base(p0){}
            public MediaButton(string p0, string p1):base(p0,p1){}

            public override void onClick()
            {
            }
        }
        public class CoordinateButton : SimpleButton
        {
            public CoordinateButton(string p0):base(p0){}
            public CoordinateButton(string p0, string p1):base(p0,p1){}

            public override void onClick()
            {
            }
        }
    }
}
