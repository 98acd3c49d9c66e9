/*
 * Popup form for choosing the target folder of a history entry, either by typing a new folder name
 * or by picking an existing folder from a list. The list shows the root folder first and then
 * every folder reported by the manager, with the current folder preselected. On OK, the nested
 * listener resolves the choice through getCurrentFolderEntry and passes it to the abstract
 * onFolderSelected. The form hides after any command.
 */
namespace pelvabex.history {
    using javax.microedition.lcdui;
    using shared.valderen.microedition.lcdui;
    using shared.valderen.util;
    
    public abstract class HistoryFolderSelectorView : Form {
        
        public TextField newFolderName;
        
        public ChoiceGroup folderCombo;
        
        /// <summary>
        /// Parallel to folderCombo: the entry at index i is the folder shown at combo index i, so a
        /// selected index maps directly back to a folder.
        /// </summary>
        public VectorNS<IHistoryEntry> folders;
        
        public abstract void onFolderSelected(FolderEntry folder);
        
        public HistoryFolderSelectorView(IHistoryManager bookmarkManager)  : base(shared.valderen.lang.StringTable.mCmdBookmark, shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup) {
            this.folders = new VectorNS<IHistoryEntry>();
            Command CmdCancel = new Command(shared.valderen.lang.StringTable.mCancel, Command.BACK, 0);
            Command CmdOk = new Command(shared.valderen.lang.StringTable.mOk, Command.OK, 0);
            this.addCommand(CmdOk);
            this.addCommand(CmdCancel);
            // Free-text field, limited to 35 characters, whose non-empty content takes priority
            // over the list selection.
            this.newFolderName = new TextField(shared.valderen.lang.StringTable.mCreateDirectory, "", 35, TextField.ANY);
            this.append(((Item)(this.newFolderName)));
            this.folderCombo = new ChoiceGroup(shared.valderen.lang.StringTable.mExistingDirectory, 3, new string[0], new Image[0]);
            this.append(((Item)(this.folderCombo)));
            FolderEntry[] folders = bookmarkManager.getFolders();
            IHistoryEntry currentFolder = bookmarkManager.getCurrentFolder();
            // Stays -1 when the current folder is the root or is not among getFolders(), and then
            // no explicit selection is made.
            int currentSelect = -1;
            this.folderCombo.append(bookmarkManager.getRootFolder().getName(), null);
            this.folders.add(bookmarkManager.getRootFolder());
            foreach (FolderEntry folder in folders) {
                // Reference comparison. The index is taken before the add, so it matches the combo
                // position: with root, A and B and B current, folders holds two entries when B is
                // reached, so index 2 is selected.
                if ((folder == currentFolder)) {
                    currentSelect = this.folders.size();
                }
                this.folderCombo.append(folder.getName(), null);
                this.folders.add(folder);
            }
            if ((currentSelect >= 0)) {
                this.folderCombo.setSelectedIndex(currentSelect, true);
            }
            this.setCommandListener(new FolderSelectedCommandListener(CmdOk, bookmarkManager, this));
        }
        
        /// <summary>
        /// Resolves the user's choice. A trimmed, non-empty typed name creates a new folder and
        /// registers it with the manager on each call, so every OK press with text adds one folder.
        /// Otherwise it returns the listed folder at the selected index, or null when nothing valid
        /// is selected.
        /// </summary>
        public virtual FolderEntry getCurrentFolderEntry(IHistoryManager bookmarkManager) {
            string s = System.StringEx.trim(this.newFolderName.getString());
            FolderEntry current = null;
            if ((s.Length > 0)) {
                current = new FolderEntry(s);
                bookmarkManager.add(current);
            }
            else {
                int index = this.folderCombo.getSelectedIndex();
                if (((index >= 0) 
                            && (index < this.folders.size()))) {
                    // Cast to FolderEntry, so the root entry stored at index 0 must also be a
                    // FolderEntry for a root selection to work.
                    current = ((FolderEntry)(this.folders.elementAt(index)));
                }
            }
            return current;
        }
        
        public class FolderSelectedCommandListener : CommandListener {
            private Command CmdOk;

            private IHistoryManager bookmarkManager;
            private HistoryFolderSelectorView This_xx_HistoryFolderSelectorView_0;

            public FolderSelectedCommandListener(Command CmdOk, IHistoryManager bookmarkManager, HistoryFolderSelectorView This_xx_HistoryFolderSelectorView_0) {
                this.CmdOk = CmdOk;
                this.bookmarkManager = bookmarkManager;
                this.This_xx_HistoryFolderSelectorView_0 = This_xx_HistoryFolderSelectorView_0;
            }
            
            /// <summary>
            /// Only OK reports a folder, which may be null. The callback runs before the form is
            /// hidden, and every command, including Cancel, hides it.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d) {
                if ((c == this.CmdOk)) {
                    This_xx_HistoryFolderSelectorView_0.onFolderSelected(This_xx_HistoryFolderSelectorView_0.getCurrentFolderEntry(bookmarkManager));
                }
                This_xx_HistoryFolderSelectorView_0.hideDisplayable();
            }
        }
    }
}
