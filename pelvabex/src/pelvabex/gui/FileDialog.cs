/*
 * Implements an abstract file browser on a command-driven list screen that lists drives, extra
 * roots, folders and files, and hands the chosen file or a caller-defined command to a subclass.
 * show(true) rebuilds the list and its per-item command sets, then runs a LoadDirTask through
 * Executor, which calls loadDirSync and afterwards puts the list on screen. Order changes and root
 * edits reload through loadDirAsync on a LoadDirThread instead. commandAction routes each command
 * to the select, delete, copy or cut, paste, rename or create-directory handlers, and the file
 * operations run as UITask subclasses whose show step reloads the dialog. All of them share the
 * dialog's mCurrentPath, clipboard fields, order mode and the mStopLoad flag that the loader
 * polls.
 */
using System;
using javax.microedition.io.file;
using javax.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.io;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.apps.common;
using pelvabex.util;
using pelvabex.io;

namespace pelvabex.gui {
	/// <summary>
	/// Subclasses supply hide, onFileSelected and onCommandAction. The dialog registers itself as
	/// the CommandListener of its own list, so every list command arrives in commandAction.
	/// </summary>
	public abstract class FileDialog : java.lang.ObjectJava, CommandListener	{

		
		/// <summary>
		/// These command objects are static and so are shared by every dialog instance.
		/// commandActionInternal identifies them by reference, so handlers must compare against
		/// these exact objects.
		/// </summary>
		public static Command mBackCommand = GuiMaster.BACK_CMD;
                public static Command mSelCommand = new Command(StringTable.mSelect, Command.OK, 2);
                public static Command CMD_DELETE = new CommandDeleteItem(StringTable.mDelete);
                public static Command CMD_RENAME = new Command(StringTable.mRename, Command.ITEM, 12);
                public static Command CMD_COPY = new Command(StringTable.mCopy, Command.ITEM, 13);
                public static Command CMD_CUT = new Command(StringTable.mCut, Command.ITEM, 14);
                public static Command CMD_PASTE = new Command(StringTable.mPaste, Command.SCREEN, 15);
                /// <summary>
                /// The two root commands carry literal labels rather than StringTable entries. They
                /// are added to the list only while the top level is being shown.
                /// </summary>
                public static Command CMD_ADD_ROOT = new Command("Root hinzufügen", Command.SCREEN, 16);
                public static Command CMD_REMOVE_ROOTS = new Command("Alle Roots entfernen", Command.SCREEN, 17);
                public static Command CMD_CREATE_DIR = new Command(StringTable.mCreateDirectory, Command.SCREEN, 99);
		/// <summary>
		/// These two are recreated on every update. The old instance is removed from the list
		/// first, so exactly one of each stays on screen and reference comparison in
		/// commandActionInternal matches the current one.
		/// </summary>
		public Command CmdNextOrderMode;
                public Command CmdAscending;
		/// <summary>
		/// Property key under which the extra roots are stored as one string, each root followed by
		/// '@'.
		/// </summary>
		public const string PropertyAdditionalRoots = "AdditionalRoots";
		/// <summary>
		/// Per-row command sets passed to appendAsync when rows are added. show(true) recomputes
		/// the file and directory sets from mMode and the clipboard state before each load.
		/// </summary>
		public Command[] CommandsForFile;
                public Command[] CommandsForDirectory;
                public Command[] CommandsForDotDot;


		/// <summary>
		/// Property key holding the serialized order mode, so the chosen sort survives between
		/// dialogs.
		/// </summary>
		public const string PropertyOrderBy = "FileDialog.OrderBy";

                /// <summary>
                /// Read from the property in the constructor, changed by the two order commands,
                /// and passed to getEntriesSorted on every directory load.
                /// </summary>
                public OrderMode mOrderMode;

                /// <summary>
                /// Returns one of the inputs unchanged when the other is null. Otherwise it builds
                /// a new array of c1 followed by c2. Both null gives null.
                /// </summary>
                public static Command[] concat(Command[] c1, Command[] c2)   {
                        if (c2 == null) {
                                return c1;
                        }
                        if (c1 == null) {
                                return c2;
                        }
                        // The result is sized for both inputs, and c2 is copied after c1. Example:
                        // c1 of length 2 and c2 of length 3 give length 5, with c2 at indices 2 to
                        // 4.
                        Command[] co = new Command[c1.Length + c2.Length];
                        for (int i = 0; i < c1.Length; i++) {
                                co[i] = c1[i];
                        }
                        for (int i = 0; i < c2.Length; i++) {
                                co[c1.Length + i] = c2[i];
                        }
                        return co;
                }


		/// <summary>
		/// Returns the same array when there are no nulls, so callers must not assume a copy. A
		/// null input throws.
		/// </summary>
		public static Command[] removeAllNullEntries(Command[] input) {
                        // The nulls are counted in a first pass so the result can be allocated at
                        // its exact size. Example: [A, null, B] counts 1 null, so the result has
                        // length 2 and holds [A, B].
                        int i = 0;
                        for (int ii = 0; ii < input.Length; ii++) {
                                if (input[ii] == null) {
                                        i++;
                                }
                        }

                        if (i == 0) {
                                return input;
                        }

                        Command[] list = new Command[input.Length - i];
                        int x = 0;
                        for (int ii = 0; ii < input.Length; ii++) {
                                if (input[ii] != null) {
                                        list[x] = input[ii];
                                        x++;
                                }
                        }
                        return list;
                }


                /// <summary>
                /// The mode values are single bits that are combined with '|' and tested with
                /// '&amp;'. For example, MODE_DEFAULT | MODE_DIRECTORY_SELECTION gives 0x3f.
                /// </summary>
                public const int MODE_CHANGE_DIRECTORY = 0x1;

                public const int MODE_DELETE = 0x2;

                public const int MODE_CLIPBOARD = 0x4;

                public const int MODE_CREATE_DIR = 0x8;

                public const int MODE_RENAME = 0x10;

                public const int MODE_DIRECTORY_SELECTION = 0x20;

                public const int MODE_ADD_ROOT = 0x40;

                /// <summary>
                /// 0x1f covers change directory, delete, clipboard, create directory and rename,
                /// but not directory selection or add root.
                /// </summary>
                public const int MODE_DEFAULT = 0x1f;







		/// <summary>
		/// Stays null until show(true) first runs, which then fills it with the default file dialog
		/// title.
		/// </summary>
		public string mTitel;

                /// <summary>
                /// Created on the first show(true). Most handlers and the loaders use it without a
                /// null check, so show(true) must run before any command or load.
                /// </summary>
                public ListWithContext mList;

                public string mCurrentPath;

                /// <summary>
                /// Compared with mCurrentPath so that the additional entries appear only in the
                /// folder the dialog opened on.
                /// </summary>
                public string mStartPath;

                /// <summary>
                /// Set to true in initMembers. Only loadDir reads it, to choose between the thread
                /// and the inline load.
                /// </summary>
                public bool mLoadAsync;

                /// <summary>
                /// Holds the most recently started loader thread, so loadDirAsync can stop it and
                /// join it before starting another.
                /// </summary>
                public ThreadLight mThread;

                /// <summary>
                /// Polled by loadDirSync after each entry. loadDirAsync sets it to stop the running
                /// loader and clears it again after the join.
                /// </summary>
                public bool mStopLoad;

                /// <summary>
                /// A bit combination of the MODE_ constants. It decides which commands and rows
                /// appear and whether folders can be entered.
                /// </summary>
                public int mMode;

                /// <summary>
                /// Suffixes checked by doesFileMatch against the lowercased file name. A null list
                /// shows every file.
                /// </summary>
                public String[] mExtentions;

                /// <summary>
                /// Set only when a FILE row is selected, just before onFileSelected is called.
                /// </summary>
                public String mResult;

                /// <summary>
                /// Set to this in initMembers. The nested listeners and tasks call show through
                /// This.mThis, which is the same dialog object.
                /// </summary>
                public FileDialog mThis;

                /// <summary>
                /// The file row chosen with copy or cut. While it is non-null and clipboard mode is
                /// on, show(true) offers Paste.
                /// </summary>
                public FileContext mClipboard;

                /// <summary>
                /// True after a cut. PasteFileTask then deletes the source and empties the
                /// clipboard once the copy has succeeded.
                /// </summary>
                public bool mClipboardCut;

                /// <summary>
                /// Caller-supplied commands. They are placed ahead of the built-in file commands
                /// and are forwarded to onCommandAction, for file rows only.
                /// </summary>
                public Command[] mCommands;

                /// <summary>
                /// Optional. When set, it provides display names for delete and rename and reworks
                /// the entered name in RenameFileTask.
                /// </summary>
                public FileDetailView mDetailView;

                /// <summary>
                /// Extra names listed as FILE rows, with the name itself as the path, and only
                /// while the start folder is shown.
                /// </summary>
                public String[] mAdditionalEntries;

                /// <summary>
                /// The context object attached to each list row. commandActionInternal reads it
                /// back from the selected row to learn what the row refers to.
                /// </summary>
                public class FileContext : java.lang.ObjectJava	{

			/// <summary>
			/// FILE equals PARENT | DIRECTORY numerically, so these are type codes that must be
			/// compared with ==, not bit flags.
			/// </summary>
			public const int PARENT = 0x1;
                        public const int DIRECTORY = 0x2;
                        public const int FILE = 0x3;
                        public int mType;
                        /// <summary>
                        /// For DIRECTORY and FILE rows this is the full URL or path. For the ".."
                        /// row it is the current folder, and selectItem derives the parent from it.
                        /// </summary>
                        public string mFileName;
                        /// <summary>
                        /// The bare name used for display, paste targets and rename. It is null for
                        /// the ".." row and for drive and root rows.
                        /// </summary>
                        public string mFileNameNoPath;

                        public FileContext(int type, string file_name, string file_name_no_path)
			 {
                                mType = type;
                                mFileName = file_name;
                                mFileNameNoPath = file_name_no_path;
                        }
                };

		/// <summary>
		/// Runs first in the main constructor so that every field starts from a known value before
		/// the arguments are applied.
		/// </summary>
		private void initMembers() {
                        mTitel = null;
                        mList = null;
                        mCurrentPath = null;
                        mStartPath = null;
                        mLoadAsync = true;
                        mThread = null;
                        mStopLoad = false;
                        mMode = 0;
                        mExtentions = null;
                        mResult = null;
                        mThis = this;
                        mClipboard = null;
                        mClipboardCut = false;
                }

                /// <summary>
                /// Creates a dialog with no detail view and no caller commands.
                /// </summary>
                public FileDialog(String titel, String start_dir, int mode, String[] extentions)
			: this(titel, start_dir, mode, extentions, null, null) {

                }

		/// <summary>
		/// Returns null until a file row has been selected.
		/// </summary>
		public virtual String getResult() {
                        return mResult;
                }

                /// <summary>
                /// Takes effect on the next load of the start folder. Already listed rows are not
                /// changed.
                /// </summary>
                public virtual void setAdditionalEntries(String[] entries) {
                        mAdditionalEntries = entries;
                }

                /// <summary>
                /// The constructor only stores its settings and reads the saved order. No list
                /// exists until show(true) creates it and schedules the first load.
                /// </summary>
                public FileDialog(String titel, String start_dir, int mode, String[] extentions, FileDetailView view, Command[] cmd)  {
                        initMembers();
                        mTitel = titel;
                        // The current path always ends in '/', which the parent computation and
                        // directory creation rely on.
                        if (!StringEx.endsWith(start_dir, "/")) {
                                start_dir = start_dir + "/";
                        }
                        mCurrentPath = start_dir;
                        mStartPath = start_dir;
                        mMode = mode;
                        mExtentions = extentions;
                        mDetailView = view;
                        mCommands = cmd;
			// Falls back to change date, descending, when the saved order is missing or cannot be
			// parsed.
			OrderMode dflt = FileListOrderMode.OrderByChangeDate.getAscending(false);
			try {
                                mOrderMode = FileListOrderMode.getOrderModeFromSerializedString(PropertyManagerMe.getInstance().getProperty(PropertyOrderBy, dflt.toSerializedString()));
                        } catch (Exception e) {
                                Log.logErrorNoUi("FileDialog.mOrderMode", e);
                                mOrderMode = dflt;
                        }
                }

		/// <summary>
		/// Removes the previous sort-direction command and adds a fresh one. When updateList is
		/// true, the direction is toggled first and the listing is reloaded.
		/// </summary>
		public virtual void updateAscendingCommand(bool updateList)  {
			try {
                                if (CmdAscending != null) {
                                        this.mList.removeCommand(CmdAscending);
                                }
                                if (updateList) {
                                        // Toggles the direction, saves it so the next dialog
                                        // reopens in the same order, and reloads the listing.
                                        mOrderMode = mOrderMode.getAscending(!mOrderMode.isAscending());

                                        PropertyManagerMe.getInstance().setProperty(PropertyOrderBy, mOrderMode.toSerializedString());
                                        this.mList.deleteAll();
                                        loadDirAsync();
                                }
                                // The label names the direction the command would switch to.
                                // Example: while the order is descending, the label reads sort
                                // ascending, and choosing it toggles the mode to ascending.
                                CmdAscending = new Command(!mOrderMode.isAscending() ? shared.valderen.langjava.StringTable.mSortAscending : shared.valderen.langjava.StringTable.mSortDescending, 
					Command.SCREEN, MODE_RENAME);
                                this.mList.addCommand(CmdAscending);
                        } catch (Exception e) {
                                Log.logErrorNoUi("#updateAscendingCommand", e);
                        }
                }

		/// <summary>
		/// Shows a command labelled with the mode that follows the current one. With
		/// updateOrderMode true it switches to that mode, saves it and reloads the listing.
		/// </summary>
		public virtual void updateNextOrderModeCommand(bool updateOrderMode) {
                        try {
                                if (CmdNextOrderMode != null) {
                                        this.mList.removeCommand(CmdNextOrderMode);
                                }

                                OrderMode om = FileListOrderMode.getNextOrderMode(mOrderMode);
                                CmdNextOrderMode = new Command(om.getDisplayName(), Command.SCREEN, 17);
                                this.mList.addCommand(CmdNextOrderMode);

                                if (updateOrderMode) {
                                        // Moves to the next order mode but keeps the current
                                        // ascending or descending setting.
                                        mOrderMode = om.getAscending(mOrderMode.isAscending());

                                        PropertyManagerMe.getInstance().setProperty(PropertyOrderBy, mOrderMode.toSerializedString());
                                        // The list is cleared before the loader thread starts, so
                                        // the reload appends to an empty list.
                                        this.mList.deleteAll();
                                        loadDirAsync();
                                        // Run again without updating, so the command label shows
                                        // the mode that comes after the new one.
                                        updateNextOrderModeCommand(false);
                                }
                        } catch (Exception e) {
                                Log.logErrorNoUi("#updateNextOrderModeCommand", e);
                        }
                }

                public FileDialog(String titel, String start_dir)
			: this(titel, start_dir, MODE_DEFAULT, null) {

                }

                /// <summary>
                /// Only the file name is lowercased, so the extensions are expected in lowercase. A
                /// null list accepts every file.
                /// </summary>
                public virtual bool doesFileMatch(String file_name) {
                        if (mExtentions == null) {
                                return true;
                        }

                        for (int i = 0; i < mExtentions.Length; i++) {
                                if (StringEx.endsWith(StringEx.toLowerCase(file_name), mExtentions[i])) {
                                        return true;
                                }
                        }
                        return false;
                }

                /// <summary>
                /// Replaces the rows with a single hourglass row and shows the list without loading
                /// anything. This needs an existing list.
                /// </summary>
                public virtual void showProgress(String txt) {
                        this.mList.deleteAll();
                        this.mList.append(txt, Icons.getDialogIcon("hourglass.svg"));
                        show(false);
                }

                /// <summary>
                /// Passing -1 means no explicit row, so a reload keeps the current selection.
                /// </summary>
                public virtual void show(bool update)
			{
                        show(update, -1);
                }

                /// <summary>
                /// With update true it rebuilds the commands and schedules a directory load that
                /// ends by displaying the list. With update false it only redisplays the existing
                /// list.
                /// </summary>
                public virtual void show(bool update, int pos)
			{

			if (update) {
                                if (mTitel == null) {
                                        mTitel = StringTable.mFileDlgTitel;
                                }

                                // Picks which row is selected after the reload: an explicit pos
                                // wins, otherwise the current selection is kept. For a new list,
                                // pos is used as given, which may be -1.
                                int i = (this.mList == null) ? pos : ( (pos != -1) ? pos : this.mList.getSelectedIndex());

                                // On later calls the same list object is reused, so commands added
                                // to it earlier stay attached while the rows are cleared.
                                if (this.mList == null) {
                                        this.mList = new ListWithContext(mTitel, 225);
                                } else {
                                        this.mList.deleteAll();
                                }

                                // Both order commands are relabelled here without changing the
                                // order mode.
                                updateNextOrderModeCommand(false);
                                updateAscendingCommand(false);

                                this.mList.addCommand(mBackCommand);
                                // The command sets are rebuilt on every show, so Paste appears
                                // only once the clipboard holds a file.
                                CommandsForDirectory = removeAllNullEntries(new Command[]{
                                        (((mMode & MODE_DELETE) != 0) ? CMD_DELETE : null),  
                                        (((mMode & MODE_RENAME) != 0) ? CMD_RENAME : null),
                                        (((mMode & MODE_CLIPBOARD) != 0) ? CMD_COPY : null), 
                                        (((mMode & MODE_CLIPBOARD) != 0) ? CMD_CUT : null),
                                        (((mMode & MODE_CLIPBOARD) != 0) && (mClipboard != null) ? CMD_PASTE : null)
                                        });
                                
				// Caller commands come first, and the mode-dependent ones follow them. Null slots
				// from disabled modes are dropped.
				CommandsForFile = FileDialog.removeAllNullEntries(FileDialog.concat(mCommands, new Command[] {
                                        (((mMode & MODE_DELETE) != 0) ? CMD_DELETE : null),  
                                        (((mMode & MODE_RENAME) != 0) ? CMD_RENAME : null),
                                        (((mMode & MODE_CLIPBOARD) != 0) ? CMD_COPY : null), 
                                        (((mMode & MODE_CLIPBOARD) != 0) ? CMD_CUT : null),
                                        (((mMode & MODE_CLIPBOARD) != 0) && (mClipboard != null) ? CMD_PASTE : null),
					}));

                                // Create-directory is tied to the rename flag, not to
                                // MODE_CREATE_DIR.
                                if ((mMode & MODE_RENAME) != 0)  {
                                        this.mList.addCommand(FileDialog.CMD_CREATE_DIR);
                                }

                                // Picking a row delivers mSelCommand to commandAction, which
                                // selectItem then handles.
                                this.mList.setSelectCommand(FileDialog.mSelCommand);
                                this.mList.setCommandListener(this);

				// The load started here is not recorded in mThread, so loadDirAsync's
				// stop-and-join does not cover it. Index i is handed on so the task can restore
				// the selection once the rows are added.
				Executor.exec(new LoadDirTask(i, this));
			} else {
                                // Without a list, a call with update false does nothing.
                                if (this.mList != null)
                                        GuiMaster.getDefaultDisplay().setCurrent(this.mList);
                        }
                }

                /// <summary>
                /// Same as show(true), which reloads the current folder and displays it.
                /// </summary>
                public virtual void showDisplayable()
			{
                        show(true);
                }

                /// <summary>
                /// Entry point for every command on the list. All work is delegated to
                /// commandActionInternal.
                /// </summary>
                public virtual void commandAction(Command c, Displayable d)  {
                        try {
                                commandActionInternal(c, d);
                        } catch (Exception t) {
				// Every command error is logged with the command label and never thrown on to the
				// caller.
				Log.logError("Error executing command '" + c.getLabel() + "' e:'" + ExceptionEx.getMessage(t) + "'");
			}

		}

                /// <summary>
                /// The selected index is read before any command is handled. The commands that do
                /// not need a row (back, order, roots, create directory) are checked first, and
                /// only the rest look at the selected row's context.
                /// </summary>
                public virtual void commandActionInternal(Command c, Displayable d)  {
                        int i = this.mList.getSelectedIndex();
                        		        
                        if (c ==FileDialog. mBackCommand) {
                                hide();
                                return;
                        }
                        if (c == CmdNextOrderMode) {
                                updateNextOrderModeCommand(true);
                                return;
                        }
                        if (c == CmdAscending) {
                                updateAscendingCommand(true);
                                return;
                        }
                        if (c == CMD_REMOVE_ROOTS) {
                                cleanAdditionalRoots();
                                this.mList.deleteAll();
                                loadDirAsync();
                                return;
                        }
                        if (c == CMD_ADD_ROOT) {
                                (new AddRootDialog("Root hinzufügen", "Pfad", "", 255, 0, this)).showDisplayable();
                                return;
                        }
                        if (c == FileDialog.CMD_CREATE_DIR) {
                                createDirectoryUi();
			} else {
                                // Rows whose context is not a FileContext, such as the hourglass
                                // progress row, make every item command a no-op.
                                object item = this.mList.getContext(i);

                                if (!(item is FileContext)) {
                                        return;
                                }

                                FileContext fc = (FileContext)item;
                                if (c == mSelCommand) {
                                        selectItem(fc);
                                } else if (c == FileDialog.CMD_DELETE) {
                                        deleteItemUi(fc);
                                } else if ((c == FileDialog.CMD_COPY) || (c == FileDialog.CMD_CUT)) {
                                        bool isCut = (c == FileDialog.CMD_CUT);
                                        // Directories cannot go on the clipboard; only files can
                                        // be copied or cut.
                                        if (fc.mType == FileContext.DIRECTORY) {
                                                Log.logError(StringTable.mError_0037);
                                                return;
                                        }
                                        // Copy and cut replace any earlier clipboard entry.
                                        // show(true) then rebuilds the command sets so Paste
                                        // becomes available, which also reloads the folder.
                                        if (fc.mType == FileContext.FILE) {
                                                mClipboard = fc;
                                                mClipboardCut = isCut;
                                                show(true);
                                                return;
                                        }
                                } else if (c == FileDialog.CMD_PASTE) {
                                        pasteItem(fc);
                                } else if (c == FileDialog.CMD_RENAME) {
                                        renameItemUi(fc);
                                } else {
                                        // Any other command is treated as a caller command and
                                        // forwarded only when the selected row is a file. On ".."
                                        // or a directory, nothing happens.
                                        if (mCommands != null) {
                                                for (int ii = 0; ii < mCommands.Length; ii++) {
                                                        // Custom commands act only on files, never on
                                                        // directories or the parent entry.
                                                        if ((c==mCommands[ii]) && (fc.mType == FileContext.FILE)) {
                                                                onCommandAction(c, fc.mFileName);
                                                        }
                                                }
                                        }
                                }
                        }
                }

		public abstract void hide();

                /// <summary>
                /// Asks for confirmation before deleting a file or directory, using the detail
                /// view's name when one is set. The ".." row is ignored, and the listener performs
                /// the delete.
                /// </summary>
                public virtual void deleteItemUi(FileContext fc)  {
                        String name = mDetailView != null ? mDetailView.getName(fc.mFileNameNoPath) : fc.mFileNameNoPath;
                        if ((fc.mType == FileContext.DIRECTORY) || (fc.mType == FileContext.FILE))  {
                                AlertBox.showYesNo(StringTable.mQuestion, StringHelper.replaceVariables(StringTable.mDeleteFileQuestion, new String[]{name}), new DeleteFileCommandListener(fc, this));
                        }
                }

                public virtual void pasteItem(FileContext fc)  {
                        // The destination is built from mClipboard before the null check below
                        // runs, so the check guards only against a clipboard whose file name is
                        // null. When the selected item is a directory the file is pasted into it,
                        // otherwise into the current path.
                        String dst_file = (fc != null) && (fc.mType == FileContext.DIRECTORY) ? FileIo.combinePath(fc.mFileName, mClipboard.mFileNameNoPath) : FileIo.combinePath(this.mCurrentPath, mClipboard.mFileNameNoPath);
                        if ((mClipboard == null) || (mClipboard.mFileName == null)) {
                                return;
                        }

                        // Paths are compared case-insensitively, so pasting a file onto itself in
                        // the same folder is refused even when only the letter case differs.
                        if (StringEx.toLowerCase(dst_file).Equals(StringEx.toLowerCase(mClipboard.mFileName))) {
                                Log.logError(StringTable.mFileDialog_SrcEqDst);
                                return;
                        }

                        // The listener keeps the computed destination, so the confirm path and the
                        // direct path both copy to the same target.
                        CommandListener action = new PasteFileCommandListener(dst_file, this);

                        // The confirmation prompt appears only when the target already exists;
                        // otherwise the same listener runs straight away as if the user had
                        // answered yes.
                        if (DirectoryManager.doesFileExist(dst_file)) {
                                String file_name_no_path = Application.getInstance().getPathNoRoot(dst_file);
                                String message = StringHelper.replaceVariables(StringTable.mOverwriteFileQuestion, new String[]{ file_name_no_path});
                                AlertBox.showYesNo(StringTable.mQuestion, message, action);
                        } else {
                                action.commandAction(AlertBox.YES, null);
                        }
                }

                /// <summary>
                /// Splits the shown name into its base and extension. The dialog is pre-filled with
                /// the base only, and RenameFileTask adds the kept extension back.
                /// </summary>
                public virtual void renameItemUi(FileContext fc)  {
                        String fileName = mDetailView != null ? mDetailView.getName(fc.mFileNameNoPath) : fc.mFileNameNoPath;
                        String ext = pelvabex.io.FileIo.getExt(fileName);
                        String filewoext = pelvabex.io.FileIo.removeExt(fileName);
                        (new RenameFileDialog(StringTable.mRenameTitle, StringTable.mRenameName, filewoext, ext, fc, this)).showDisplayable();
                }

                /// <summary>
                /// Opens an empty name prompt. CreateDirectoryTask creates the folder inside
                /// mCurrentPath.
                /// </summary>
                public virtual void createDirectoryUi()  {
                        (new CreateDirectoryDialog(StringTable.mDirectoryCreationTitel, StringTable.mDirectoryCreationName, "", this)).showDisplayable();
                }

                /// <summary>
                /// Changes folder for the ".." and directory rows, which requires
                /// MODE_CHANGE_DIRECTORY. A FILE row, including the directory-selection row,
                /// becomes the result and goes to onFileSelected.
                /// </summary>
                public virtual void selectItem(FileContext fc)	{
			try {
                                switch (fc.mType) {
					case FileContext.PARENT: {
                                                if ((mMode & MODE_CHANGE_DIRECTORY) != 0) {
                                                        String path = fc.mFileName;
                                                        int i = StringEx.lastIndexOf(path, '/', StringEx.Length(path) - 2);

                                                        if (i != -1) {
                                                                mCurrentPath = StringEx.substring(path, 0, (i + 1));
                                                                show(true);
                                                        } else {
                                                                Log.logErrorNoUi("Parent: load null!");
                                                        }
                                                }
						break;
					}
					case FileContext.DIRECTORY: {
                                                if ((mMode & MODE_CHANGE_DIRECTORY) != 0) {
                                                        mCurrentPath = fc.mFileName;
                                                        show(true);
                                                }
						break;
					}

					case FileContext.FILE: {
                                                // For the directory-selection row, mFileName is the
                                                // folder itself, so the result is the folder path.
                                                mResult = fc.mFileName;
                                                onFileSelected(mResult);
						break;
					}
				}
			} catch (Exception e) {
				Log.logErrorNoUi("onItemSelected", e);
                        }

                }

                public abstract void onFileSelected(String file_name);

                public abstract void onCommandAction(Command c, String file_name);

                /// <summary>
                /// Loads the current folder either on a new loader thread or inline on the caller's
                /// thread, depending on mLoadAsync.
                /// </summary>
                public virtual void loadDir()  {
                        if (mLoadAsync)  {
                                loadDirAsync();
                        }  else  {
                                loadDirSync(0);
                        }
                }

                /// <summary>
                /// Only one loader thread exists at a time. The old one is told to stop and joined
                /// before the new one starts, so two loaders never append to the same list.
                /// </summary>
                public virtual void loadDirAsync()  {
                        if (mThread != null) {
                                mStopLoad = true;
                                if (mThread.isAlive()) {
                                        try {
                                                // join waits until the old loader notices mStopLoad
                                                // after its current entry and returns.
                                                mThread.join();
                                        } catch (Exception) {
                                        }
                                }
                                // Reset after the join so the new thread does not stop at once. If
                                // no old thread exists, the flag is left as it is.
                                mStopLoad = false;
                        }

                        // The new thread runs loadDirSync(0) and appends to mList, so the list
                        // should already be cleared by the caller.
                        mThread = new LoadDirThread("loadDirAsync: " + mCurrentPath, true, this);
                        mThread.start();
                }

                /// <summary>
                /// The suffix test is case-sensitive, so "route.GPX" gets the plain file icon.
                /// </summary>
                public virtual javax.microedition.lcdui.Image getFileIcon(string filename) {
                        if (StringEx.endsWith(filename, ".trk"))  {
                                return Icons.getDialogIcon("track.svg");
                        }
                        if (StringEx.endsWith(filename, ".gpx"))  {
                                return Icons.getDialogIcon("track.svg");
                        }
                        return Icons.getDialogIcon("file.svg");
                }

                /// <summary>
                /// Runs on the loader thread or inside LoadDirTask, and adds each row with
                /// appendAsync. The top level lists drives and extra roots, while any other folder
                /// lists "..", optional special rows, subfolders and matching files in mOrderMode
                /// order.
                /// </summary>
                public virtual void loadDirSync(int index)	{
                        String dir = this.mCurrentPath;

			try {
                                // The root commands are removed on every load, so they are present
                                // only while the top level is listed.
                                this.mList.removeCommand(CMD_ADD_ROOT);
                                this.mList.removeCommand(CMD_REMOVE_ROOTS);

				// An empty path or the bare file scheme counts as the top level. Only there are
				// drives listed and the root add and remove commands shown.
				if ((dir == null) || (dir.Equals("file:///")) || (dir.Equals("file://")) || (StringEx.Length(dir) == 0)) {
                                        this.mList.addCommand(CMD_ADD_ROOT);
                                        this.mList.addCommand(CMD_REMOVE_ROOTS);
                                        loadDrives();
                                } else {
                                        {
                                                if ((mMode & MODE_CHANGE_DIRECTORY) != 0) {
                                                        // The ".." row stores the current folder, not its
                                                        // parent, and has no bare name.
                                                        this.mList.appendAsync("..", Icons.getDialogIcon("up.svg"), new FileContext(FileContext.PARENT, dir, null), false, null, CommandsForDotDot);
                                                }

                                                bool dir_sel = false;
                                                if ((mMode & MODE_DIRECTORY_SELECTION) != 0) {
                                                        // Listed as a FILE row whose path and name are both
                                                        // the folder, so selecting it returns the folder
                                                        // through onFileSelected.
                                                        this.mList.appendAsync("Verzeichnis wählen \"" + dir + "\"", Icons.getDialogIcon("dummy.svg"), new FileContext(FileContext.FILE, dir, dir), true, mDetailView, null);
                                                        dir_sel = true;
                                                }

                                                // Extra entries appear only in the start folder, not
                                                // in any folder reached by browsing.
                                                if ((mAdditionalEntries != null) && mStartPath.Equals(mCurrentPath)) {
                                                        for (int i = 0; i < mAdditionalEntries.Length; i++) {
                                                                string entry = mAdditionalEntries[i];
                                                                this.mList.appendAsync(entry, getFileIcon(entry), new FileContext(FileContext.FILE, entry, entry), true, mDetailView, null);
                                                        }
                                                }

                                                FileList file_list = new FileList(0, new String[]{dir}, 1);
                                                foreach (pelvabex.io.FileList.FileListEntry entry in file_list.getEntriesSorted(mOrderMode)) {
                                                        if(entry.mIsDirectory)  {
                                                                // Directories whose names contain a dot are left out
                                                                // of the listing.
                                                                if (((mMode & MODE_CHANGE_DIRECTORY) != 0) && !(StringEx.contains(entry.getFileName(), ".")))  {
                                                                        // Each directory row carries the entry URL.
                                                                        // Selecting it makes that URL the new mCurrentPath.
                                                                        this.mList.appendAsync(entry.getFileName(), Icons.getDialogIcon("directory.svg"), new FileContext(FileContext.DIRECTORY, entry.getUrl(), entry.getFileName()), true, null, CommandsForDirectory);
                                                                }
                                                        } else {
                                                                // While the directory-select entry is shown, files
                                                                // are hidden, so picking a FILE item returns the
                                                                // folder itself as the result.
                                                                if ((!dir_sel) && (doesFileMatch(entry.getFileName()))) {
                                                                        this.mList.appendAsync(entry.getFileName(), getFileIcon(entry.getFileName()), new FileContext(FileContext.FILE, entry.getUrl(), entry.getFileName()), true, mDetailView, CommandsForFile);
                                                                }
                                                        }

                                                        // The stop flag is checked after each entry, so a
                                                        // cancelled load ends partway through and leaves a
                                                        // partial listing.
                                                        if (this.mStopLoad) {
                                                                return;
                                                        }
                                                }
                                        }
                                }
                        } catch (Exception e) {
                                Log.logErrorNoUi("loadDirSync() ", e);
                                ExceptionEx.printStackTrace(e);
                                // Any load failure is logged and rethrown as WmException with the
                                // failing path.
                                throw new WmException(StringTable.mError_0042, dir);
                        }
                }

                public virtual void loadDrives()	{
                        for (java.util.Enumeration<IRootCandidate> paramEnumeration = javax.microedition.io.@file.FileSystemRegistry.listRoots(); paramEnumeration.hasMoreElements();)
			{
				String str = (paramEnumeration.nextElement()).ToString();
                                this.mList.appendAsync(str, Icons.getDialogIcon("drive.png"), new FileContext(FileContext.DIRECTORY, "file:///" + str, null), false, null, null);
                        }

			foreach (string orgri in getAdditionalRoots()) {
                                string item = orgri;
                                if (StringEx.Length(StringEx.trim(item)) > 8) {
                                        if (!StringEx.endsWith(item, "/")) {
                                                item = item + "/";
                                        }
                                        this.mList.appendAsync(StringEx.substring(item, 8), Icons.getDialogIcon("drive.png"), new FileContext(FileContext.DIRECTORY, item, null), false, null, null);
                                }
                        }
                }

                /// <summary>
                /// Stores an empty string rather than removing the key. getAdditionalRoots then
                /// yields only empty pieces, which loadDrives skips.
                /// </summary>
                public static void cleanAdditionalRoots() {
                        try {
                                PropertyManagerMe.getInstance().setProperty(PropertyAdditionalRoots, "");
                        } catch (Exception e) {
                                Log.logErrorNoUi("cleanAdditionalRoots", e);
                        }
                }

                /// <summary>
                /// First checks that a test directory can be created and deleted under the new
                /// root. If that fails, the error is logged and nothing is stored.
                /// </summary>
                public static void addAdditionalRoot(String newRoot) {
                        try {
                                try {
                                        String test_dir = StringHelper.combinePath(newRoot, "testdir");
                                        FileIo.createDirectory(test_dir);
                                        FileIo.delete(test_dir);
                                } catch (Exception e) {
                                        Log.logError("Auf \"" + newRoot + "\" kann nicht geschrieben werden!", e);
                                        return;
                                }

                                String existing = PropertyManagerMe.getInstance().getProperty(PropertyAdditionalRoots);
				// Duplicates are found by substring, so a root that is contained in an existing
				// entry is not added. When the property is null, the concatenation still works
				// because a null string joins as empty.
				if ((existing == null) || !StringEx.contains(existing, newRoot)) {
                                        existing = existing + newRoot + "@";
                                        PropertyManagerMe.getInstance().setProperty(PropertyAdditionalRoots, existing);
                                }
                        } catch (Exception e) {
                                Log.logErrorNoUi("cleanAdditionalRoots", e);
                        }
                }

                /// <summary>
                /// On a missing property or any error, an empty array is returned, so callers can
                /// always iterate over the result.
                /// </summary>
                public static string[] getAdditionalRoots() {
                        try {
                                string existing = PropertyManagerMe.getInstance().getProperty(PropertyAdditionalRoots);
				if (existing != null) {
					// At most 99 roots are returned by the split.
					return StringHelper.split(existing, '@', 99);
				}
				else {
					return new String[]{};
				}
                        } catch (Exception e) {
                                Log.logErrorNoUi("getAdditionalRoots", e);
                                return new String[]{};
                        }
                }

		/// <summary>
		/// A background loader that reloads the dialog's current folder by calling loadDirSync(0)
		/// when it runs.
		/// </summary>
		public class LoadDirThread : pelvabex.util.ThreadLight
		{
			public LoadDirThread(FileDialog This)
			:base()
			{
				this.This = This;
			}
				public LoadDirThread(bool p0, FileDialog This)
					:base(p0)
				{
					this.This = This;
				}
				public LoadDirThread(string p0, FileDialog This)
					:base(p0)
				{
					this.This = This;
				}
				public LoadDirThread(string p0, bool p1, FileDialog This)
				: base(p0, p1)
				{
					this.This = This;
				}
			public override void runProtected() {
                                This.loadDirSync(0);
                        }
			/// <summary>
			/// Back-reference to the dialog whose list and path this loader works on.
			/// </summary>
			private FileDialog This;
		}

		/// <summary>
		/// A UITask that loads the folder in init and then displays the list in show. On failure it
		/// logs the inherited mErr and leaves the list undisplayed.
		/// </summary>
		public class LoadDirTask : shared.valderen.util.UITask
		{
			public LoadDirTask(int index, FileDialog This)
			:base()
			{
				this.index = index;
				this.This = This;
			}
				public LoadDirTask(bool p0, int index, FileDialog This)
					:base(p0)
				{
					this.index = index;
					this.This = This;
				}
			public override void init() {
                                This.loadDirSync(index);
                        }

                        public override void show() {
                                if (mErr == null) {
                                        GuiMaster.getDefaultDisplay().setCurrent(This.mList);
                                        // Restores the selection only when the index is still
                                        // inside the reloaded list.
                                        if (index > 0 && (This.mList.size() > (index))) {
                                                This.mList.setSelectedIndex(index, true);
                                        }
                                } else {
					Log.logError("File Error", mErr);
				}
			}
			private int index;
			private FileDialog This;
		}

		/// <summary>
		/// Asks for a root path. Any command other than back stores the root and reloads the
		/// listing.
		/// </summary>
		public class AddRootDialog : pelvabex.gui.MyGetValueDialog
		{
			public AddRootDialog(string p0, string p1, FileDialog This)
				:base(p0, p1)
			{
				this.This = This;
			}
				public AddRootDialog(string p0, string p1, string p2, FileDialog This)
					:base(p0, p1, p2)
				{
					this.This = This;
				}
				public AddRootDialog(string p0, string p1, string p2, int p3, int p4, FileDialog This)
					:base(p0, p1, p2, p3, p4)
				{
					this.This = This;
				}
				public AddRootDialog(string p0, string p1, string p2, string p3, int p4, int p5, FileDialog This)
				: base(p0, p1, p2, p3, p4, p5)
				{
					this.This = This;
				}
			public override void commandAction(Command c, Displayable d)  {
                                {
					// The entered value is read before the dialog is hidden.
					string newRoot = ((MyGetValueDialog)d).getResult();
					hideDisplayable();
                                        if (c != GuiMaster.BACK_CMD) {
                                                // Input without a scheme is turned into a file URL
                                                // before it is tested and stored.
                                                if (!StringEx.startsWith(newRoot, "file:")) {
                                                        newRoot = "file:///" + newRoot;
                                                }
                                                // If the write test fails, nothing is stored, but
                                                // the listing is still reloaded.
                                                FileDialog.addAdditionalRoot(newRoot);
					        This.mList.deleteAll();
						This.loadDirAsync();
					}
				}
			}
			private FileDialog This;
		}

		/// <summary>
		/// Confirmation handler for delete. YES schedules DeleteFileTask, and any other answer
		/// reloads and shows the dialog unchanged.
		/// </summary>
		public class DeleteFileCommandListener : CommandListener
		{
			public DeleteFileCommandListener(FileContext fc, FileDialog This)
			{
				this.fc = fc;
				this.This = This;
			}
			public virtual void commandAction(Command c, Displayable d)  {
                                if (c == AlertBox.YES) {
                                        Executor.exec(new FileDialog.DeleteFileCommandListener.DeleteFileTask(fc, This));
                                } else {
                                        This.mThis.show(true);
				}
			}

			public class DeleteFileTask : shared.valderen.util.UITask
			{
				public DeleteFileTask(FileContext fc, FileDialog This)
				:base()
				{
					this.fc = fc;
					this.This = This;
				}
					public DeleteFileTask(bool p0, FileContext fc, FileDialog This)
						:base(p0)
					{
						this.fc = fc;
						this.This = This;
					}
				/// <summary>
				/// Uses the row's full path, so folders and files are removed through the same
				/// call.
				/// </summary>
				public override void init() {
					FileIo.delete(fc.mFileName);
				}

				public override void show() {
					if (mErr == null) {
						if (This.mList != null) {
							// Reselects the row above the deleted one. A value of -1 or 0 leaves
							// the selection alone, as LoadDirTask only applies an index greater than
							// zero.
							This.mThis.show(true, (This.mList.getSelectedIndex() - 1));
						} else {
							This.mThis.show(true);
						}
					} else {
						Log.logError(StringTable.mError_0034, mErr);
					}
				}
				private FileContext fc;
				private FileDialog This;
			}
			private FileContext fc;
			private FileDialog This;
		}

		/// <summary>
		/// Handler for the overwrite prompt, which pasteItem also calls directly with YES when the
		/// target does not exist. YES schedules the copy, and any other answer reloads the dialog.
		/// </summary>
		public class PasteFileCommandListener : CommandListener
		{
			public PasteFileCommandListener(string dst_file, FileDialog This)
			{
				this.dst_file = dst_file;
				this.This = This;
			}
			public virtual void commandAction(Command c, Displayable d)  {
                                if (c == AlertBox.YES) {
                                        Executor.exec(new FileDialog.PasteFileCommandListener.PasteFileTask(dst_file, This));
                                } else {
                                        This.mThis.show(true);
				}
			}

			public class PasteFileTask : shared.valderen.util.UITask
			{
				public PasteFileTask(string dst_file, FileDialog This)
				:base()
				{
					this.dst_file = dst_file;
					this.This = This;
				}
					public PasteFileTask(bool p0, string dst_file, FileDialog This)
						:base(p0)
					{
						this.dst_file = dst_file;
						this.This = This;
					}
				public override void init() {
					// Copy first and delete the source only afterwards, so a failing copy never
					// loses the original. The clipboard is cleared only after a cut, so a copied
					// file can be pasted again and again.
					FileIo.copyFile(This.mClipboard.mFileName, dst_file);
					if (This.mClipboardCut) {
						FileIo.delete(This.mClipboard.mFileName);
						// The clipboard is emptied here, so after a cut the next show(true) no
						// longer offers Paste.
						This.mClipboard = null;
						This.mClipboardCut = false;
					}
				}

				/// <summary>
				/// On error the message is logged and the dialog is not reloaded, so the list stays
				/// as it was.
				/// </summary>
				public override void show() {
                                        if (mErr == null) {
						This.mThis.show(true);
					} else {
						Log.logError(StringTable.mError_0038, mErr);
					}
                                }
				private string dst_file;
				private FileDialog This;
			}
			private string dst_file;
			private FileDialog This;
		}

		/// <summary>
		/// Holds the file's original extension and row so that RenameFileTask can rebuild the full
		/// new name.
		/// </summary>
		public class RenameFileDialog : MyGetValueDialog
		{
			public RenameFileDialog(string p0, string p1, string fileExt, FileContext fc, FileDialog This)
				:base(p0, p1)
			{
                                this.fileExt = fileExt;
				this.fc = fc;
				this.This = This;
			}
				public RenameFileDialog(string p0, string p1, string p2, string fileExt, FileContext fc, FileDialog This)
					:base(p0, p1, p2)
				{
                                        this.fileExt = fileExt;
					this.fc = fc;
					this.This = This;
				}
				public RenameFileDialog(string p0, string p1, string p2, int p3, int p4, string fileExt, FileContext fc, FileDialog This)
					:base(p0, p1, p2, p3, p4)
				{
                                        this.fileExt = fileExt;
					this.fc = fc;
					this.This = This;
				}
				public RenameFileDialog(string p0, string p1, string p2, string p3, int p4, int p5, string fileExt, FileContext fc, FileDialog This)
				: base(p0, p1, p2, p3, p4, p5)
				{
                                        this.fileExt = fileExt;
					this.fc = fc;
					this.This = This;
				}
			/// <summary>
			/// Back redisplays the existing list without a reload. Any other command schedules the
			/// rename with the entered text.
			/// </summary>
			public override void commandAction(Command c, Displayable d)  {
                                MyGetValueDialog dlg = (MyGetValueDialog)d;
				if (c == GuiMaster.BACK_CMD) {
                                        This.mThis.show(false);
                                } else {
					Executor.exec(new FileDialog.RenameFileDialog.RenameFileTask(fileExt, fc, dlg, This));
                                }
			}

			public class RenameFileTask : shared.valderen.util.UITask
			{
				public RenameFileTask(string fileExt, FileContext fc, MyGetValueDialog dlg, FileDialog This)
				:base()
				{
                                        this.fileExt = fileExt;
					this.fc = fc;
					this.dlg = dlg;
					this.This = This;
				}
					public RenameFileTask(bool p0, string fileExt, FileContext fc, MyGetValueDialog dlg, FileDialog This)
						:base(p0)
					{
                                        this.fileExt = fileExt;
						this.fc = fc;
						this.dlg = dlg;
						this.This = This;
					}
				public override void init() {
					// A null result skips the rename, but show still reloads the dialog.
					string filename = dlg.getResult();
                                        if (filename != null) {
                                                if (This.mDetailView != null) {
							// When a detail view is set, it reworks the entered text together with
							// the old bare name before the extension check.
							filename = This.mDetailView.getDetailTail(filename, fc.mFileNameNoPath);
						}
                                                // The original extension is added back unless the
                                                // new name already ends with it, so a rename never
                                                // drops the file type.
                                                if (!(StringEx.endsWith(StringEx.toLowerCase(filename), fileExt))) {
                                                        filename = filename + fileExt;
                                                }
                                                // The full old path and the new name are passed to
                                                // FileIo.rename.
                                                FileIo.rename(fc.mFileName, filename);
                                        }
				}

				public override void show() {
                                        if (mErr == null) {
						This.mThis.show(true);
					} else {
						Log.logError(StringTable.mError_0039, mErr);
					}
                                }
				private string fileExt;
				private FileContext fc;
				private MyGetValueDialog dlg;
				private FileDialog This;
			}
			private string fileExt;
			private FileContext fc;
			private FileDialog This;
		}

		/// <summary>
		/// Prompts for a folder name. Back returns to the list unchanged, and any other command
		/// schedules CreateDirectoryTask.
		/// </summary>
		public class CreateDirectoryDialog : MyGetValueDialog
		{
			public CreateDirectoryDialog(string p0, string p1, FileDialog This)
				:base(p0, p1)
			{
				this.This = This;
			}
				public CreateDirectoryDialog(string p0, string p1, string p2, FileDialog This)
					:base(p0, p1, p2)
				{
					this.This = This;
				}
				public CreateDirectoryDialog(string p0, string p1, string p2, int p3, int p4, FileDialog This)
					:base(p0, p1, p2, p3, p4)
				{
					this.This = This;
				}
				public CreateDirectoryDialog(string p0, string p1, string p2, string p3, int p4, int p5, FileDialog This)
				: base(p0, p1, p2, p3, p4, p5)
				{
					this.This = This;
				}
			public override void commandAction(Command c, Displayable d)  {
                                MyGetValueDialog dlg = (MyGetValueDialog)d;
				if (c == GuiMaster.BACK_CMD) {
                                        This.mThis.show(false);
                                } else {
					Executor.exec(new FileDialog.CreateDirectoryDialog.CreateDirectoryTask(dlg, This));
                                }
			}

			public class CreateDirectoryTask : shared.valderen.util.UITask
			{
				public CreateDirectoryTask(MyGetValueDialog dlg, FileDialog This)
				:base()
				{
					this.dlg = dlg;
					this.This = This;
				}
					public CreateDirectoryTask(bool p0, MyGetValueDialog dlg, FileDialog This)
						:base(p0)
					{
						this.dlg = dlg;
						this.This = This;
					}
				public override void init() {
					string dirname = dlg.getResult();
                                        if (dirname != null) {
                                                // Relies on mCurrentPath ending in '/'. The new
                                                // directory is created inside the current folder.
                                                FileIo.createDirectory(This.mCurrentPath + dirname + "/");
                                        }
				}

				/// <summary>
				/// On success the dialog is reloaded, so the new folder appears in the listing.
				/// </summary>
				public override void show() {
                                        if (mErr == null) {
						This.mThis.show(true);
					} else {
						Log.logError(StringTable.mError_0035, mErr);
					}
                                }
				private MyGetValueDialog dlg;
				private FileDialog This;
			}
			private FileDialog This;
		}



				
	}

}
