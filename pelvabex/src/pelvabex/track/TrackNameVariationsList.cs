/*
 * Builds a short overlay list of track names from the first geocoded location, lets the user pick
 * one, and hands the choice to a subclass after making it unique among existing track files. The
 * constructor appends three entries. commandAction reads the selected entry when the list's select
 * command arrives, runs it through createNotExistingTrackFileName and then onTrackNameSelected. On
 * every command it returns to the screen that showDisplayable recorded. normalizeTrackName cleans
 * the address text before it becomes part of a name. showDisplayable must run before hide, or
 * there is no previous screen to return to.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.track
{
    /// <summary>
    /// Allows to create a track name based on a track variation by appending date information.
    /// </summary>
    public abstract class TrackNameVariationsList : RichList, CommandListener
    {
        /// <summary>
        /// Screen that was current when showDisplayable ran; hide puts it back. It stays null if
        /// hide runs without showDisplayable first.
        /// </summary>
        public Displayable mPreviousDisplayable;

        /// <summary>
        /// Receives the final name, already checked against existing .trk files; the subclass
        /// decides where it goes.
        /// </summary>
        public abstract void onTrackNameSelected(System.String trackName);

        /// <summary>
        /// Only namedLocations[0] is read, so the array must hold at least one element, or the
        /// constructor throws.
        /// </summary>
        public TrackNameVariationsList(INamedLocation[] namedLocations)
            : base(StringTable.mTrackNameAutoTitle,
                3)
        {
            setVisualisationModeEx(VisualisationMode.DisplayAsOverlay);
            // The list is its own listener, so picking an entry lands in commandAction.
            setCommandListener(this);

            // 1.11 New track name generation: "Simple address" "Simple address + yyyy-mm-dd" "yyyy-mm-dd"
            appendTrackNameVariation(normalizeTrackName(namedLocations[0].getName()), StringTable.mTrackNameInfoAddress);
            // The second entry puts the default name from TrackUtil, a space and the cleaned
            // address together; the first uses the address alone and the third the default name
            // alone.
            appendTrackNameVariation(TrackUtil.getDefaultTrackName() + " " + normalizeTrackName(namedLocations[0].getName()), StringTable.mTrackNameInfoAddressWithDate);
            appendTrackNameVariation(TrackUtil.getDefaultTrackName(), StringTable.mTrackNameInfoDefault);
        }

        public virtual void appendTrackNameVariation(System.String trackname, System.String description)
        {
            // The name is the entry's text, and commandAction reads it back with getString; the
            // description is only shown alongside it.
            this.appendEx(new ListItem(trackname, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "track.svg"), description));
        }	

        public virtual void commandAction(Command c, Displayable d)
        {
            // Only the select command picks a name; any other command just closes the list through
            // hide below.
            if (c == List.SELECT_COMMAND)
            {
                try
                {
                    int index = getSelectedIndex();
                    System.String trackName = this.getString(index);

                    // Example: picking "Home" while Home.trk exists hands "Home(1)" to the
                    // subclass.
                    onTrackNameSelected(createNotExistingTrackFileName(trackName));
                }
                catch (System.Exception e)
                {
                    // An exception while reading the entry or checking files is logged here and
                    // not passed on, so hide still runs.
                    Log.logError(
                            StringTable.mError_0175,
                            e);
                }
            }

            this.hide();
        }

        /// <summary>
        /// Remove duplicate commas ",," and ", ," in two passes. 
        /// </summary>
        /// <param name="trackName"></param>
        /// <returns></returns>
        public static System.String normalizeTrackName(System.String trackName)
        {
            // A second pass is needed because the first one checks neighbours in the raw input.
            // Example: "Main St 12, Town" becomes "Main St , Town" after one pass, since the space
            // saw the digit 1 next to it. The second pass then gives "Main St, Town".
            return normalizeTrackNameOnePass(normalizeTrackNameOnePass(trackName));
        }

        /// <summary>
        /// Remove duplicate commas ",," and ", ,".
        /// </summary>
        /// <param name="trackName"></param>
        /// <returns></returns>
        public static System.String normalizeTrackNameOnePass(System.String trackName)
        {
            java.lang.StringBuffer result = new java.lang.StringBuffer();
            int Length = trackName.Length;
            // currentChar is the last character appended and is used to drop a comma after a
            // comma. nextChar is the following raw input character. Both start as 'Z', which
            // matches neither check.
            char currentChar = 'Z';
            char nextChar = 'Z';
            for (int i = 0; i < Length; i++)
            {
                char charAtI = trackName.charAt(i);
                // Digits are dropped entirely, so house numbers and postcodes do not reach the
                // name.
                if (charAtI >= '0' && charAtI <= '9')
                {
                    continue;
                }
                switch (charAtI)
                {
                    // Hyphens and slashes are dropped as well.
                    case '-':
                    case '/':
                        // do not add to string
                        continue;
                    default:
                        // Any other character is kept only if isUmlaut accepts it or its code lies
                        // from 20 up to 126.
                        if (!(StringTableFix.isUmlaut(charAtI) || (charAtI < 127 && charAtI >= 20)))
                        {
                            continue;
                        }
                        break;
                }	
                // add char

                if (i + 1 < Length)
                {
                    // nextChar is taken from the unfiltered input, so a following digit or hyphen
                    // still counts as the neighbour. On the last character it keeps its previous
                    // value.
                    nextChar = trackName.charAt(i + 1);
                }

                // A space is dropped when the next raw character is a comma or a space, so a run
                // of spaces shrinks to its last one.
                if ((charAtI == ' ' && nextChar == ',') ||
                    (charAtI == ' ' && nextChar == ' '))
                {
                    continue;
                }
                // Together with the space rule this turns ", ," into ",": the space is skipped,
                // then the second comma follows the kept one.
                if (charAtI == ',' && currentChar == ',')
                {
                    continue;
                }
                result.append(charAtI);
                currentChar = charAtI;
            }
            return result.ToString();
        }

        /// <summary>
        /// Tests if the track file already exists and appends (n) until it finds a filename which doesn't exist.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static System.String createNotExistingTrackFileName(System.String filename)
        {
            System.String newFilename = filename;
            // Candidates are tested in the application's tracks directory with a .trk suffix, but
            // the name is returned without it.
            System.String fileDir = Application.getInstance().getDirectory(FnDirectories.tracks.ToString());
            // Tries the name, then name(1), name(2) and so on. Example: if Trip.trk and
            // Trip(1).trk exist, i=0 moves on to Trip(1), i=1 moves on to Trip(2), and i=2 finds
            // it free. If all are taken, name(9999) is returned without a check.
            for (int i = 0; i < 9999; i++)
            {
                if (!FileIo.exists(FileIo.combinePath(fileDir, newFilename + ".trk")))
                {
                    break;
                }
                // The suffix is always added to the original name, so candidates never nest, as in
                // Trip(1)(2).
                newFilename = filename + "(" + ((i + 1)) + ")";
            }
            return newFilename;
        }

        public virtual void showDisplayable()
        {
            // The current screen is stored before it is replaced, so hide can go back to it.
            this.mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
            GuiMaster.getDefaultDisplay().setCurrent(this);

        }

        public virtual void hide()
        {
            GuiMaster.getDefaultDisplay().setCurrent(this.mPreviousDisplayable);
        }
    }

}
