/*
 * Shows the entries of an IHistoryManager as a selectable list and acts on them. fill rebuilds the
 * rows from mManager.getEntries, building each row with the createItem overload for location, tour
 * or track entries and storing the entry in the row's mTag. commandAction uses that tag to remove
 * or replay the selected entry, and routes delete-all through a yes/no box whose DeleteAllListener
 * clears the manager and refills. Entries with a null or "null" name, or of another type, get no
 * row.
 */
namespace pelvabex.plugins.History {
    using pelvabex.gui;
    using pelvabex.history;
    using pelvabex.util;
using shared.valderen.util;
    using Command = javax.microedition.lcdui.Command;
    using CommandListener = javax.microedition.lcdui.CommandListener;
    using Displayable = javax.microedition.lcdui.Displayable;
    using Image = javax.microedition.lcdui.Image;
    using ListItem = shared.valderen.microedition.lcdui.ListItem;
    using RichList = shared.valderen.microedition.lcdui.RichList;
    using StringTable = shared.valderen.lang.StringTable;
    using Permissions = pelvabex.apps.common.Permissions;
    using TrackDetailView = pelvabex.track.TrackDetailView;

    public class HistoryList : RichList, CommandListener {
        /// <summary>
        /// Static commands, so commandAction identifies them by reference.
        /// </summary>
        public static Command CMD_DELETE = new Command(shared.valderen.lang.StringTable.mDelete, Command.ITEM, 1);
        public static Command CMD_DELETEALL = new Command(shared.valderen.lang.StringTable.mCmdHistoryDelete, Command.ITEM, 2);
        public bool mLic;
        public IHistoryManager mManager;

        private void initMembers() {
            mLic = Permissions.getPERMISSION_MAP_LIC(0);
        }

        /// <summary>
        /// mManager must be set before init, since init calls fill, which reads the entries from
        /// it.
        /// </summary>
        public HistoryList(IHistoryManager manager, shared.valderen.microedition.lcdui.VisualisationMode mode) : base(StringTable.mCmdHistory, 1) {
            mManager = manager;
            setVisualisationModeEx(mode);
            initMembers();
            init();
        }

        /// <summary>
        /// Registers this list as its own listener, so every added command arrives in
        /// commandAction.
        /// </summary>
        public virtual void init() {
            fill();
            addCommand(pelvabex.gui.GuiMaster.BACK_CMD);
            addCommand(HistoryList.CMD_DELETE);
            addCommand(HistoryList.CMD_DELETEALL);
            setCommandListener(this);
        }

        public virtual void fill() {
            // Clears existing rows first, so repeated calls after deletions don't duplicate rows.
            deleteAll();
            IHistoryEntry[] entries = mManager.getEntries();
            ListItem curListItem;
            for (int i = 0; i < entries.Length; i++) {
                IHistoryEntry entry = entries[i];
                // Entries whose name is null or the literal text "null" are left out, so row
                // positions can differ from the manager's entry positions.
                if (entry.getName() != null && ! entry.getName().Equals("null")) {
                    curListItem = null;
                    // The type checks are independent, so if an entry matched several types the
                    // last match would decide the row.
                    if (entry is LocationEntry) {
                        curListItem = createItem((LocationEntry)entry);
                    }
                    if (entry is TourEntry) {
                        curListItem = createItem((TourEntry)entry);
                    }
                    if (entry is TrackEntry) {
                        curListItem = createItem((TrackEntry)entry);
                    }
                    if (curListItem != null) {
                        curListItem.mTag = entry;
                        appendEx(curListItem);
                    }
                }
            }
        }

        public virtual ListItem createItem(LocationEntry entry) {
            // The detail text is a space followed by the location's coordinates as formatted by
            // CoordinateUtil.ToString.
            return new ListItem(entry.getName(), Icons.getDialogIcon("wp.svg"), " " + pelvabex.location.CoordinateUtil.ToString(1, entry.getLocation()), - 1, true);
        }

        public virtual ListItem createItem(TourEntry entry) {
            pelvabex.track.tour.TrackItem trackItem = entry.getTrackItem();
            // The icon depends on the tour's type index; if none is found, the waypoint icon is
            // used.
            Image ico = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Disabled, pelvabex.track.tour.TrackDB.TYPE_EX[1][trackItem.mTypeIdx]);
            if (ico == null) {
                ico = Icons.getDialogIcon("wp.svg");
            }
            string distToStart = "";
            return new ListItem(trackItem.mName, ico, trackItem.ToString() + distToStart, trackItem.mExperience + 1, // put +1 to overcome the performance issue in valderen
             true);
        }

        public virtual ListItem createItem(TrackEntry entry) {
            // Falls back to the waypoint icon when no track icon is available; TrackDetailView
            // supplies the displayed name and the detail built from the track file name.
            Image ico = Icons.getDialogIcon("track.svg");
            if (ico == null) {
                ico = Icons.getDialogIcon("wp.svg");
            }
            TrackDetailView drawer = new TrackDetailView();
            string name = drawer.getName(entry.getName());
            string detail = drawer.getDetail(entry.getTrackFileName());
            return new ListItem(name, ico, " " + detail, - 1, true);
        }

        public virtual void commandAction(Command c, Displayable d) {
            // Exceptions from any branch are caught and dropped, so commandAction never throws.
            try {
                if (c == GuiMaster.BACK_CMD) {
                    hideAnimated();
                } else if (c == HistoryList.CMD_DELETE) {
                    // The selected row's entry is removed (fill leaves some entries out, so rows and
                    // manager positions differ).
                    ListItem selected = getItem(getSelectedIndex());
                    if (selected != null && selected.mTag is IHistoryEntry) {
                        mManager.remove((IHistoryEntry)selected.mTag);
                    }
                    // Refills even when nothing was removed, keeping the rows in line with the
                    // manager.
                    fill();
                } else if (c == HistoryList.CMD_DELETEALL) {
                    // Nothing is removed here; DeleteAllListener does that only if the user
                    // confirms.
                    AlertBox.showYesNo(StringTable.mQuestion, StringTable.mCmdHistoryDelete, new HistoryList.DeleteAllListener(this));
                } else {
                    // Any other command hides the list first, then replays the selected row's
                    // entry; an entry whose replay throws is removed from the history.
                    hideAnimated();
                    ListItem listItem = getItem(getSelectedIndex());
                    if (listItem != null && listItem.mTag != null && listItem.mTag is IHistoryEntry) {
                        IHistoryEntry entry = (IHistoryEntry)listItem.mTag;
                        try {
                            entry.replay();
                        } catch (System.Exception) {
                            mManager.remove(entry);
                        }
                    }
                }
            } catch (System.Exception) {
            }
        }

        /// <summary>
        /// Holds the list that opened the confirmation; on YES it empties the manager and rebuilds
        /// the rows, and any other command leaves both unchanged.
        /// </summary>
        public class DeleteAllListener : CommandListener {
            private HistoryList This_xx_HistoryList_0;

            public DeleteAllListener(HistoryList This_xx_HistoryList_0) {
                this.This_xx_HistoryList_0 = This_xx_HistoryList_0;
            }

            public virtual void commandAction(Command c, Displayable d) {
                if (c == AlertBox.YES) {
                    This_xx_HistoryList_0.mManager.removeAll();
                    This_xx_HistoryList_0.fill();
                }
            }
        }
    }
}
