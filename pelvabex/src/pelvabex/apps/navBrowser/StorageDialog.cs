/*
 * Shows a popup list of the writable storage roots and reports the user's pick through chosenCb.
 * The constructor filters the roots with writeableRoots and fills the list with one item per root,
 * each item tagged with its DirectoryItem. It then installs StorageListCommandListener, which
 * reads that tag back through getSelectedDirectory.
 */
using java.lang;

using javax.microedition.lcdui;

using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;

using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.apps.navBrowser
{
    public class StorageDialog : ObjectJava
    {
        public List list = null;
        public IAction1<DirectoryItem> chosenCb; // cb called when storage chosen

        public StorageDialog(DirectoryItem[] roots, string currentDir, IAction1<DirectoryItem> chosenCb)
        {
            this.chosenCb = chosenCb;
            this.list = new List(StringTable.mApemapDir, VisualisationMode.DisplayAsPopup);
            this.list.addCommand(CMD_BACK);
            this.list.setSelectCommand(CMD_SELECT);
            // With dismissal prevented, the dialog closes only through its commands, each of which
            // ends in a chosenCb call or the info box.
            this.list.setPreventDismiss(true);

            // This local vector shadows the list field, so the UI list has to be reached through
            // this.list.
            VectorNS<DirectoryItem> list = writeableRoots(roots);

            // commCmd -------------------------------
            this.list.setCommandListener(new StorageDialog.StorageListCommandListener(chosenCb, this));

            // --fill dialog
            fill(list, currentDir);
        }

        public virtual void showInfo(DirectoryItem directory)
        {
            AlertBox.showInfo(StringTable.mInformation, directory.mPath);
        }

        /// <summary> Returns the directory selected by the user.</summary>
        public virtual DirectoryItem getSelectedDirectory()
        {
            // Relies on createItem having stored each DirectoryItem in mTag.
            return (DirectoryItem)list.getItem(list.getSelectedIndex()).mTag;
        }

        /// <summary> Show this view.</summary>
        public virtual void show()
        {
            list.showDisplayable(null);
        }

        // --------------------------------
        public static Command CMD_BACK = new Command(StringTable.mBack, Command.BACK, 1);
        public static Command CMD_SELECT = new Command("Select", Command.OK, 2);
        public static Command CMD_INFO = new Command("?", Command.HELP, 3);

        public virtual ListItem createItem(DirectoryItem root, bool highlighted)
        {
            long GIGA_BYTE = 1000 * 1000 * 1000;
            // Roots above 10^9 bytes get a whole-gigabyte suffix by integer division:
            // 64,000,000,000 shows "(64GB)" and 1,500,000,000 shows "(1GB)". A root of
            // 1,000,000,000 bytes or less shows only the storage name.
            ListItem item = new ListItem((root.mSize > GIGA_BYTE) ? toMemoryString(root) + " (" + root.mSize / GIGA_BYTE + "GB) " : toMemoryString(root), Icons.getDialogIcon("directory.svg", highlighted));
            item.mTag = root;
            item.mCommands = new Command[]{
                CMD_INFO
            };
            return item;
        }

        public virtual string toMemoryString(DirectoryItem root)
        {
            string internA = StringTable.mStorageNameInternal;
            if (root.mInternal)
            {
                return internA;
            }

            // Paths containing storage/emulated/0 are labelled internal even when mInternal is
            // false; every other root is labelled as SD card.
            if (root.mPath.Contains("storage/emulated/0"))
            {
                return internA;
            }

            return StringTable.mStorageNameSdCard;
        }

        public virtual void fill(VectorNS<DirectoryItem> roots, string currentDir)
        {
            foreach (DirectoryItem digi in roots)
            {
                // The root whose mAppPath equals currentDir gets the highlighted icon; a null
                // currentDir highlights none.
                bool highlighted = currentDir != null && currentDir.Equals(digi.mAppPath);
                list.append(createItem(digi, highlighted));
            }
        }

        public static VectorNS<DirectoryItem> writeableRoots(DirectoryItem[] roots)
        {
            VectorNS<DirectoryItem> fav = new VectorNS<DirectoryItem>();
            foreach (DirectoryItem digi in roots)
            {
                // Read-only roots are dropped and the rest keep their order. If every root is
                // read-only, the dialog has no items.
                if (!digi.mReadOnly)
                {
                    fav.add(digi);
                }
            }
            return fav;
        }

        public class StorageListCommandListener : CommandListener
        {
            private IAction1<DirectoryItem> chosenCb;
            private StorageDialog This_xx_StorageDialog_0;
            public StorageListCommandListener(IAction1<DirectoryItem> chosenCb, StorageDialog This_xx_StorageDialog_0)
            {
                this.chosenCb = chosenCb;
                this.This_xx_StorageDialog_0 = This_xx_StorageDialog_0;
            }

            public virtual void commandAction(Command c, Displayable d)
            {
                // Commands are compared by reference with the static instances, so they must be
                // the same objects added to the list and its items.
                if (c == CMD_BACK)
                {
                    This_xx_StorageDialog_0.list.hideDisplayable();
                    // Back reports null to chosenCb, so the caller can tell a cancellation from a
                    // choice.
                    chosenCb.apply(null);
                }
                else if (c == CMD_INFO)
                {
                    This_xx_StorageDialog_0.showInfo(This_xx_StorageDialog_0.getSelectedDirectory());
                }
                else
                {
                    // Any command other than back and info, such as CMD_SELECT, hides the list and
                    // reports the selected root.
                    This_xx_StorageDialog_0.list.hideDisplayable();
                    chosenCb.apply(This_xx_StorageDialog_0.getSelectedDirectory());
                }
            }
        }
    }
}
