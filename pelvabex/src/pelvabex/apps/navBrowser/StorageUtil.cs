/*
 * Lets the user move the application directory to another file-system root, either by adopting a
 * directory on that root or by copying the existing data there. The call chain is
 * chooseAndSetStorage, then chooseStorageYesNo, then chooseStorage, which picks a root directly or
 * through a StorageDialog. The chosen root passes through ReportChosenRootAction, which clears the
 * "maps_hash" property and looks up the old app directory. It then goes to ConfirmStorageChosen,
 * which asks a yes/no question, and finally to SetStorageOnChosen. Each callback is a small class
 * that holds the arguments it needs. The paths that act on a chosen root end by exiting the
 * application.
 */
using System;
using java.lang;
using pelvabex.map;
using pelvabex.util;
using shared.valderen.lang;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.gui;
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.io;

namespace pelvabex.apps.navBrowser {
    public class StorageUtil : java.lang.ObjectJava {
        /// <summary>
        /// Shared instance; the constructor is internal, so code outside the assembly reaches these
        /// methods through this field.
        /// </summary>
        public static StorageUtil instance = new StorageUtil();
        internal StorageUtil() {
        }

	    /// <summary>
	    /// Wraps chooseAndSetStorage for the given manager in a reset entry, so the whole
	    /// choose-and-switch flow starts only when the entry's action is applied.
	    /// </summary>
	    public virtual PropertyExernalReset getStorageResetAction(NavBrowserDirectoryManager directoryManager) {
            return new PropertyExernalReset("...", new ChooseAndSetStorageAction(directoryManager, this));
	    }

        /// <summary>
        /// Holds the manager and the StorageUtil so that apply() can later start
        /// chooseAndSetStorage with them.
        /// </summary>
        public class ChooseAndSetStorageAction : IAction0 {
            private NavBrowserDirectoryManager directoryManager;
            private StorageUtil This_xx_StorageUtil_0;
            public ChooseAndSetStorageAction(NavBrowserDirectoryManager directoryManager, StorageUtil This_xx_StorageUtil_0) {
                this.directoryManager = directoryManager;
                this.This_xx_StorageUtil_0 = This_xx_StorageUtil_0;
            }
            public virtual void apply() {
                This_xx_StorageUtil_0.chooseAndSetStorage(directoryManager);
            }
        }

        /// <summary>
        /// Passes dontShowIfOnlyOne as false, so the storage dialog appears even when only one root
        /// exists. The confirmation text is the exit notice followed by the reset question. Errors
        /// raised while starting are reported through showInfoExit with the error title.
        /// </summary>
        public virtual void chooseAndSetStorage(NavBrowserDirectoryManager directoryManager) {
            try {
                string message = StringTable.mPropertyResetExitInfo + "\n\n" + StringTable.mPropertyReset;
                chooseStorageYesNo(directoryManager, false, message, new SetStorageOnChosen(directoryManager, this));
            } catch (System.Exception e) {
                AlertBox.showInfoExit(StringTable.mError, " - " + ExceptionEx.getMessage(e));
            }
        }

        public class SetStorageOnChosen : IStorageChosen {
            private NavBrowserDirectoryManager directoryManager;
            private StorageUtil This_xx_StorageUtil_0;
            public SetStorageOnChosen(NavBrowserDirectoryManager directoryManager, StorageUtil This_xx_StorageUtil_0) {
                this.directoryManager = directoryManager;
                this.This_xx_StorageUtil_0 = This_xx_StorageUtil_0;
            }
            /// <summary>
            /// A null newDir means the flow ended without a new choice (cancelled, or the same
            /// directory as now), so nothing happens. Example: old data at root A and no app
            /// directory on root B yet, so changeRoot copies A to B. If B's app path already
            /// exists, or no old directory was found, B is used as it is, with no copying.
            /// </summary>
            public virtual void onStorageChosen(DirectoryItem oldDir, DirectoryItem newDir) {
                if (newDir != null) {
                    // Copying needs both a source (oldDir) and a target that does not exist yet;
                    // otherwise the else branch just creates or reuses the target.
                    if (oldDir != null && !FileIo.existsDirect(newDir.getPossibleAppPath())) {
                        This_xx_StorageUtil_0.changeRoot(directoryManager, oldDir.mAppPath, newDir.getPossibleAppPath());
                    } else {
                        try {
                            // A failure in creating or setting the directory is only logged; the
                            // exit below runs in either case.
                            FileIo.createDirectory(newDir.getPossibleAppPath());
                            directoryManager.setAppDirectory(newDir.getPossibleAppPath());
                        } catch (System.Exception e) {
                            Log.logErrorNoUi("Change dir failed! " + ExceptionEx.getMessage(e), e);
                        }
                        Application.getInstance().exitApplication(false);
                    }
                }
            }
        }

        /// <summary>
        /// Offers two commands, choose-new and exit. The listener runs proceedAnyway for every
        /// command except AlertBox.EXIT.
        /// </summary>
        public virtual void showStorageGone(IAction0 proceedAnyway) {
            Command cancel = new Command(StringTable.mStorageChooseNew, Command.OK, 1);
            
            javax.microedition.lcdui.AlertManager.getInstance().showAlert(StringTable.mInformation, StringTable.mStorageGoneMessage, null, new Command[] {cancel, AlertBox.EXIT},
	                     new StorageGoneCommandListener(proceedAnyway));
        }

        public class StorageGoneCommandListener : CommandListener {
            private IAction0 proceedAnyway;
            public StorageGoneCommandListener(IAction0 proceedAnyway) {
                this.proceedAnyway = proceedAnyway;
            }
            public virtual void commandAction(Command c, Displayable d) {
                // The exit command is compared by reference with the shared AlertBox.EXIT
                // instance.
                if (c == AlertBox.EXIT) {
                    Application.getInstance().exitApplication(false);
                    return;
                }
                proceedAnyway.apply();
            }
        }

        /// <summary>
        /// Puts ConfirmStorageChosen between the dialog and selectedCb, so selectedCb receives the
        /// real pair only after the user answers yes to messafeToShow.
        /// </summary>
        public virtual void chooseStorageYesNo(NavBrowserDirectoryManager directoryManager, bool dontShowIfOnlyOne, string messafeToShow, IStorageChosen selectedCb) {
            chooseStorage(directoryManager, dontShowIfOnlyOne, new ConfirmStorageChosen(messafeToShow, selectedCb, directoryManager));
        }

        public class ConfirmStorageChosen : IStorageChosen {
            private string messafeToShow;
            private IStorageChosen selectedCb;
            private NavBrowserDirectoryManager directoryManager;
            public ConfirmStorageChosen(string messafeToShow, IStorageChosen selectedCb, NavBrowserDirectoryManager directoryManager) {
                this.messafeToShow = messafeToShow;
                this.selectedCb = selectedCb;
                this.directoryManager = directoryManager;
            }
            /// <summary>
            /// Reports (null, null) when nothing was chosen or when the chosen root's app path
            /// equals the current app directory, so the final callback does nothing. Otherwise it
            /// asks the question and hands the original oldDir/newDir pair to ReportChosenRunnable.
            /// </summary>
            public virtual void onStorageChosen(DirectoryItem oldDir, DirectoryItem newDir) {
                if (newDir == null) {
                    selectedCb.onStorageChosen(null, null);
                    return;
                }
                try {
                    string currentDirectory = directoryManager.getAppDirectory();
                    // This is an exact string match, so two spellings of the same folder, such as
                    // with and without a trailing separator, count as a change.
                    if (newDir.getPossibleAppPath().Equals(currentDirectory)) {
                        selectedCb.onStorageChosen(null, null);
                        return;
                    }
                } catch (System.Exception e) {
                    // If the current directory cannot be read, the error is logged and the
                    // question is still asked.
                    Log.logErrorNoUi("chooseStorageYesNo" + System.ExceptionEx.getMessage(e), e);
                }
                AlertBox.showYesNo_AndExecuteIfYes(StringTable.mQuestion, messafeToShow, new ReportChosenRunnable(selectedCb, oldDir, newDir));
            }
            public class ReportChosenRunnable : java.lang.Runnable {
                private IStorageChosen selectedCb;
                private DirectoryItem oldDir;
                private DirectoryItem newDir;
                public ReportChosenRunnable(IStorageChosen selectedCb, DirectoryItem oldDir, DirectoryItem newDir) {
                    this.selectedCb = selectedCb;
                    this.oldDir = oldDir;
                    this.newDir = newDir;
                }
                public virtual void run() {
                    selectedCb.onStorageChosen(oldDir, newDir);
                }
            }
        }

	    /// <summary>
	    /// With exactly one root and dontShowIfOnlyOne set, that root is taken without a dialog.
	    /// Zero or several roots, or the flag being false, open StorageDialog, which starts at the
	    /// current app directory. On both paths the "maps_hash" property is cleared and an old app
	    /// directory is looked up on the other roots before selectedCb runs.
	    /// </summary>
	    public virtual void chooseStorage(NavBrowserDirectoryManager directoryManager, bool dontShowIfOnlyOne, IStorageChosen selectedCb) {
            string appDir = directoryManager.getAppDirectory();
	        DirectoryItem[] roots = DirectoryManager.getFileSystemRoots(false);
            if (roots.Length == 1 & dontShowIfOnlyOne) {
                resetMapsHash();
                selectedCb.onStorageChosen(findOldAppDir(roots, roots[0], appDir), roots[0]);
            } else {
                new StorageDialog(roots, appDir, new ReportChosenRootAction(roots, selectedCb, appDir, this)).show();
	        }
	    }

        /// <summary>
        /// Runs when the dialog reports a root: it clears "maps_hash", then reports the old app
        /// directory found on the other roots together with the chosen root.
        /// </summary>
        public class ReportChosenRootAction : IAction1<DirectoryItem> {
            private DirectoryItem[] roots;
            private IStorageChosen selectedCb;
            private string appDir;
            private StorageUtil This_xx_StorageUtil_0;
            public ReportChosenRootAction(DirectoryItem[] roots, IStorageChosen selectedCb, string appDir, StorageUtil This_xx_StorageUtil_0) {
                this.roots = roots;
                this.selectedCb = selectedCb;
                this.appDir = appDir;
                this.This_xx_StorageUtil_0 = This_xx_StorageUtil_0;
            }
            public virtual void apply(DirectoryItem newDir) {
                This_xx_StorageUtil_0.resetMapsHash();
                selectedCb.onStorageChosen(StorageUtil.findOldAppDir(roots, newDir, appDir), newDir);
            }
        }

        /// <summary>
        /// Does the same as ReportChosenRootAction: it clears "maps_hash" and reports the old app
        /// directory together with newDir.
        /// </summary>
        public class IAction1__2 : IAction1<DirectoryItem> {
            private DirectoryItem[] roots;
            private IStorageChosen selectedCb;
            private string appDir;
            private StorageUtil This_xx_StorageUtil_0;
            public IAction1__2(DirectoryItem[] roots, IStorageChosen selectedCb, string appDir, StorageUtil This_xx_StorageUtil_0) {
                this.roots = roots;
                this.selectedCb = selectedCb;
                this.appDir = appDir;
                this.This_xx_StorageUtil_0 = This_xx_StorageUtil_0;
            }
            public virtual void apply(DirectoryItem newDir) {
                This_xx_StorageUtil_0.resetMapsHash();
                selectedCb.onStorageChosen(StorageUtil.findOldAppDir(roots, newDir, appDir), newDir);
            }
        }

	    /// <summary>
	    /// Writes an empty value to the "maps_hash" property. A failure is only logged, so the
	    /// storage choice that called this still goes on.
	    /// </summary>
	    public virtual void resetMapsHash() {
	        try {
		        pelvabex.util.PropertyManagerMe.getInstance().setProperty("maps_hash", "");
	        } catch (System.Exception e) {
                Log.logErrorNoUi("resetMapsHash" + ExceptionEx.getMessage(e), e);
	        }
	    }

	    /// <summary>
	    /// Builds a dialog with a line naming the old and new directory, a two-entry choice and a
	    /// warning that copying takes long. Its only command is CONTINUING. The ChoiceGroup itself
	    /// is given to the listener, so the selections are read when the task runs, not when the
	    /// dialog is built.
	    /// </summary>
	    public virtual void changeRoot(NavBrowserDirectoryManager directoryManager, string oldAppDir, string newAppDir) {
	        ChoiceGroup ch = new ChoiceGroup(StringTable.mChoiceCopyOptions, 3);
	        ch.append(StringTable.mChoiceCopyOptionsValues[0],null);
	        ch.append(StringTable.mChoiceCopyOptionsValues[1],null);
	        // Both options start selected: entry 0 decides how copyDirectory is called, and entry
	        // 1 decides whether the old directory is deleted.
	        ch.setSelectedIndex(0,true);
	        ch.setSelectedIndex(1,true);
	
	        CommandListener commandListener = new CopyOptionsCommandListener(ch, directoryManager, oldAppDir, newAppDir);
	
	        Item item1 = new StringItem(StringTable.mChoiceApemapDir[0],oldAppDir + " " + StringTable.mChoiceApemapDir[1] + " " + newAppDir + " " + StringTable.mChoiceApemapDir[2]);
	        Item item2 = new StringItem(StringTable.mAttention, StringTable.mWarnCopyWillLastLong);
	        Item[] items = {item1, ch, item2};
	        AlertBox.showChoice(StringTable.mChoiceApemapDir[0] + " " + StringTable.mChoiceApemapDir[2],items, null, commandListener, null, new Command[]{AlertBox.CONTINUING});
	    }

        public class CopyOptionsCommandListener : CommandListener {
            private ChoiceGroup ch;
            private NavBrowserDirectoryManager directoryManager;
            private string oldAppDir;
            private string newAppDir;
            public CopyOptionsCommandListener(ChoiceGroup ch, NavBrowserDirectoryManager directoryManager, string oldAppDir, string newAppDir) {
                this.ch = ch;
                this.directoryManager = directoryManager;
                this.oldAppDir = oldAppDir;
                this.newAppDir = newAppDir;
            }
            /// <summary>
            /// Any command other than CONTINUING keeps the old directory and then exits through
            /// KeepOldDirectoryTask.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d) {
                if (c == AlertBox.CONTINUING) {
                    // The copy runs as a UITask through Executor, with the live ChoiceGroup and
                    // both paths.
                    Executor.exec(new MoveStorageTask(ch, directoryManager, oldAppDir, newAppDir));
                } else {
                    if (directoryManager != null) {
                        try {
                            // Sets the old directory again explicitly. A failure here is only
                            // printed, and the keep-old task still runs.
                            directoryManager.setAppDirectory(oldAppDir);
                        } catch (System.Exception e) {
                            System.ExceptionEx.printStackTrace(e);
                        }
                    }
                    Executor.exec(new KeepOldDirectoryTask());
                }
            }

            /// <summary>
            /// Its init does the work (copy, switch the directory, optionally delete the old one,
            /// move the log file), and its show offers an OK that exits the application.
            /// </summary>
            public class MoveStorageTask : UITask {
                private ChoiceGroup ch;
                private NavBrowserDirectoryManager directoryManager;
                private string oldAppDir;
                private string newAppDir;

                public MoveStorageTask(ChoiceGroup ch, NavBrowserDirectoryManager directoryManager, string oldAppDir, string newAppDir) : base(){
                    this.ch = ch;
                    this.directoryManager = directoryManager;
                    this.oldAppDir = oldAppDir;
                    this.newAppDir = newAppDir;
                }

                /// <summary>
                /// p0 is handed unchanged to the UITask base constructor.
                /// </summary>
                public MoveStorageTask(bool p0, ChoiceGroup ch, NavBrowserDirectoryManager directoryManager, string oldAppDir, string newAppDir) : base(p0) {
                    this.ch = ch;
                    this.directoryManager = directoryManager;
                    this.oldAppDir = oldAppDir;
                    this.newAppDir = newAppDir;
                }

                public override void init() {
                    try {
                        // With entry 0 selected, copyDirectory gets null as its third argument;
                        // otherwise it gets "maps".
                        if (ch.isSelected(0)) {
                            FileIo.copyDirectory(oldAppDir, newAppDir, null, AlertBox.createProgressListener());
                        } else {
                            FileIo.copyDirectory(oldAppDir, newAppDir, "maps", AlertBox.createProgressListener());
                        }
                        if (directoryManager != null) {
                            // The directory is switched only after the copy has returned, and
                            // before the optional delete, so the old data is removed only once the
                            // new directory is current.
                            directoryManager.setAppDirectory(newAppDir);
                        }
                        if (ch.isSelected(1)) {
                            FileIo.delete(oldAppDir, AlertBox.createProgressListener());
                        }
                        // The file name is appended without a separator, so this expects
                        // getAppDirectory to return a path that ends in one.
                        Log.setLogFile(directoryManager.getAppDirectory() + "navlog.txt");
                    } catch (System.Exception e) {
                        System.ExceptionEx.printStackTrace(e);
                    }
                }

                public override void show() {
                    AlertBox.showOK(StringTable.mExit, StringTable.mPropertyExit, new ExitOnOkListener());
                }

                public class ExitOnOkListener : CommandListener {
                    public ExitOnOkListener() {
                    }
                    /// <summary>
                    /// Any command on the OK dialog exits the application.
                    /// </summary>
                    public virtual void commandAction(Command c, Displayable d) {
                        Application.getInstance().exitApplication(false);
                    }
                }
            }

            /// <summary>
            /// Has nothing to prepare in init; show tells the user the old directory stays, using a
            /// fixed message in front of mPropertyExit, then exits on any command.
            /// </summary>
            public class KeepOldDirectoryTask : UITask {
                public KeepOldDirectoryTask() : base() {
                }

                public KeepOldDirectoryTask(bool p0) : base(p0) {
                }

                public override void init() {
                }

                public override void show() {
                    AlertBox.showOK(StringTable.mExit, "Das alte Verzeichnis wird beibehalten!\n" + StringTable.mPropertyExit, new ExitOnOkListener());
                }

                public class ExitOnOkListener : CommandListener {
                    public ExitOnOkListener() {
                    }
                    public virtual void commandAction(Command c, Displayable d) {
                        Application.getInstance().exitApplication(false);
                    }
                }
            }
        }

	    /// <summary>
	    /// Two passes over the roots other than skipThis. First it looks for a root whose mAppPath
	    /// equals appPath and exists; failing that, the first root with any existing mAppPath.
	    /// Example: roots A ("/a/") and B, skip B, appPath "/c/": the first pass finds nothing, and
	    /// the second returns A if "/a/" exists. It returns null if neither pass finds a root.
	    /// </summary>
	    public static DirectoryItem findOldAppDir(DirectoryItem[] roots, DirectoryItem skipThis, string appPath) {
	        DirectoryItem oldDir = findDirecroryItem(roots, skipThis, appPath);
	        if (oldDir == null) {
	            oldDir = findDirecroryItem(roots, skipThis, null);
	        }
	        return oldDir;
	    }

	    /// <summary>
	    /// Roots are checked in array order and the first match wins. skipThis is compared by
	    /// reference, and a null appPath accepts any mAppPath.
	    /// </summary>
	    public static DirectoryItem findDirecroryItem(DirectoryItem[] roots, DirectoryItem skipThis, string appPath) {
	        foreach (DirectoryItem d in roots) {
	            if (d != skipThis && d.mAppPath != null) {
	                if (appPath == null || d.mAppPath.Equals(appPath)) {
	                    if (FileIo.existsDirect(d.mAppPath)) {
	                        return d;
	                    }
	                }
	            }
	        }
	        return null;
	    }
    }
}
