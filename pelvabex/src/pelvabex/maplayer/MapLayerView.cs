/*
 * Shows a form that lists overlay layers, one row per overlay with an icon, a checkbox and a
 * delete button, and keeps the set of opened overlay files in step with which boxes are checked.
 * Loading runs as a task: loadOverlays gathers overlay map descriptors and the known overlay files
 * in the overlays directory, and gives each one its position in the currently opened list.
 * fillOverlays then rebuilds the rows from that result. Each FileAndName carries a selection
 * number, which is its 0-based place in the open order or -1 when unchecked, and the index of its
 * row, which refreshItem uses to relabel it. Toggling a box renumbers the checked entries without
 * gaps and reopens them in that order, while ignoreSelectionChanges suppresses this handling
 * during a rebuild.
 */
using System;

using javax.microedition.lcdui;

using valderen.util;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.map.descriptor;

using java.lang;
using java.util;

using Thread = java.lang.Thread;
using Exception = System.Exception; // use .NET (not the java) exceptions

using IntegerJava = java.lang.IntegerJava;
using ObjectJava = java.lang.ObjectJava;
using shared.valderen.map.overlay.importexport;
using java.io;
using pelvabex.io;
using pelvabex.map.overlay.importexport;
using pelvabex.util;
using ExceptionEx = System.ExceptionEx;


/// <summary>
/// 	map_layer_view.cs : Liste von all Overlays
/// </summary>
namespace pelvabex.maplayer
{
    /// <summary>
    /// The rows are HorizontalGrouper items built by createItem, followed by one download button; a
    /// row's position in the form is the itemIndex stored in its FileAndName.
    /// </summary>
    public class MapLayerView : Form
    {


        /// <summary>
        /// fillOverlays sets this to true for a rebuild and clears it only later, through
        /// StopIgnoringSelectionChanges queued with callSerially, so checkbox events raised while
        /// rows are removed and re-added do not reopen overlays.
        /// </summary>
        public bool ignoreSelectionChanges = false;

        /// <summary>
        /// Background colour of each row's delete button, applied in createItem.
        /// </summary>
        public const int ColorAppleRed = -63488;

        public MapLayerView()
            : base(StringTable.mOverlayPlugin_Title, VisualisationMode.DisplayAsOverlay)
        {
            // Starts the asynchronous load at once with enforceReloadMaps false; the rows appear
            // only when LoadOverlaysTask.show2 calls fillOverlays.
            fill(false);
        }


        /// <summary>
        /// Handles a checkbox toggle and reopens the checked overlays in order. A newly checked
        /// entry gets 9999 so it sorts after every existing number, and an unchecked one gets -1 so
        /// getSelectedOverlays drops it. The checked list is then renumbered 0..n-1. Example:
        /// checked entries 0 and 2 plus a new 9999 become 0, 1 and 2, labelled [1], [2] and [3].
        /// </summary>
        public virtual void selectedOverlaysChanged(Item item)
        {
            try
            {
                // Toggles that arrive while fillOverlays is rebuilding stop here and change no
                // selection.
                if (!ignoreSelectionChanges)
                {
                    // The item may be the checkbox itself or a row that groups it; both resolve to
                    // the checkbox, and anything else gives null.
                    CheckBoxItem changedCheckBoxItem = toCheckboxItem(item);


                    if (changedCheckBoxItem != null)
                    {
                        // The tag is the FileAndName that createItem passed to LayerCheckBox.
                        FileAndName fileAndName = (FileAndName)changedCheckBoxItem.mTag;
                        fileAndName.setSelectionNr(changedCheckBoxItem.isSelected() ? 9999 : -1);
                        refreshItem(fileAndName);
                    }
                    VectorNS<FileAndName> selectedOverlays = getSelectedOverlays();
                    VectorNS<string> selectedFiles = new VectorNS<string>();

                    for (int i = 0; i < selectedOverlays.size(); i++)
                    {
                        FileAndName fileAndName = selectedOverlays.get(i);

                        // Only entries whose number actually changes are relabelled, so
                        // refreshItem runs just for the rows that moved.
                        if (fileAndName.getSelectionNr() != i)
                        {
                            fileAndName.setSelectionNr(i);
                            refreshItem(fileAndName);
                        }


                        // The file list keeps the sorted order, so the lowest-numbered checked
                        // overlay is the first file passed.
                        selectedFiles.add(fileAndName.getFile());
                    }

                    // The map is refreshed only when openOverlayFiles returns true.
                    if (TiledMapPostprocessorManager.getInstance().openOverlayFiles(selectedFiles.toArray<string>(new string[selectedFiles.size()])))
                    {
                        Application.getInstance().getMap().refreshApp();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged without UI, and the checkbox keeps whatever state it had.
                Log.logErrorNoUi(ExceptionEx.getMessage(e), e);
            }
        }

        /// <summary>
        /// Returns null when the row at index i holds no checkbox.
        /// </summary>
        public virtual CheckBoxItem getCheckboxItem(int i)
        {
            return toCheckboxItem(this.@get(i));
        }

        /// <summary>
        /// Accepts a bare CheckBoxItem, or a HorizontalGrouper from which it returns the first
        /// CheckBoxItem among the grouped items. For any other item, and for a grouper with no
        /// grouped items, it returns null.
        /// </summary>
        public static CheckBoxItem toCheckboxItem(Item item)
        {
            if (item is CheckBoxItem)
            {
                return (CheckBoxItem)item;
            }
            else if (item is HorizontalGrouper)
            {
                HorizontalGrouper itemAsHorizontalGrouper = (HorizontalGrouper)item;
                if (itemAsHorizontalGrouper.mGroupedItems != null)
                {

                    foreach (GrouperItem grouperItem in itemAsHorizontalGrouper.mGroupedItems)
                    {
                        if (grouperItem.mItem is CheckBoxItem)
                        {

                            return (CheckBoxItem)grouperItem.mItem;
                        }
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Collects the checkboxes tagged with a FileAndName whose selection number is 0 or more,
        /// sorted ascending by that number; rows without a checkbox or such a tag are skipped. The
        /// numbers may have gaps here; selectedOverlaysChanged relies on the sort to put a 9999
        /// entry last before it renumbers.
        /// </summary>
        public virtual VectorNS<FileAndName> getSelectedOverlays()
        {
            VectorNS<FileAndName> fileAndNames = new VectorNS<FileAndName>();
            for (int i = 0, n = this.size(); i < n; i++)
            {
                CheckBoxItem checkBoxItem = getCheckboxItem(i);
                if (checkBoxItem != null)
                {
                    if (checkBoxItem.mTag is FileAndName)
                    {
                        if (((FileAndName)checkBoxItem.mTag).getSelectionNr() >= 0)
                        {
                            fileAndNames.addElement((FileAndName)checkBoxItem.mTag);
                        }
                    }

                }
            }

            //order by selection nr
            fileAndNames.sort(new SelectionNrComparator());
            return fileAndNames;
        }

        /// <summary>
        /// Orders entries by selection number, ascending. Both arguments must be FileAndName, or
        /// the cast throws.
        /// </summary>
        public class SelectionNrComparator : IComparator
        {
            public SelectionNrComparator()
            {
            }
            public virtual int compare(object o1, object o2)
            {
                return IntegerJava.valueOf(((FileAndName)o1).getSelectionNr()).compareTo(IntegerJava.valueOf(((FileAndName)o2).getSelectionNr()));
            }
        }

        /// <summary>
        /// Background load: init2 produces the overlay list through loadOverlays, and show2
        /// receives either that list or the exception raised.
        /// </summary>
        public class LoadOverlaysTask : UITask2<VectorNS<FileAndName>>
        {
            private bool enforceReloadMaps;
            private MapLayerView This_xx_MapLayerView_0;
            public LoadOverlaysTask(bool enforceReloadMaps, MapLayerView This_xx_MapLayerView_0)
            {
                this.enforceReloadMaps = enforceReloadMaps;
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public override VectorNS<FileAndName> init2()
            {
                return MapLayerView.loadOverlays(enforceReloadMaps);
            }
            public override void show2(Exception e, VectorNS<FileAndName> fileAndNames)
            {
                if (e == null)
                {
                    this.This_xx_MapLayerView_0.fillOverlays(fileAndNames);
                }
                else
                {
                    Log.logError(ExceptionEx.getMessage(e), e);
                }
                // The progress ticker for the load command is stopped whether or not loading
                // failed.
                GuiMaster.startProgressAnimationTicker(false, StringTable.mCmdLoadMaps);
            }
        }

        /// <summary>
        /// With enforceReloadMaps true, loadOverlays calls MapAtlas.getMaps(5, null) instead of
        /// getMaps(1). The constructor and refreshState pass false; a successful delete passes true
        /// when the deleted entry has no file.
        /// </summary>
        public virtual void fill(bool enforceReloadMaps)
        {
            try
            {
                Executor.exec(new LoadOverlaysTask(enforceReloadMaps, this));

            }
            catch (Exception e)
            {
                // Exceptions thrown by Executor.exec itself are logged here without UI.
                Log.logErrorNoUi("#fillOverlayFilesToForm", e);
            }


        }

        /// <summary>
        /// Rebuilds every row from fileAndNames in list order and records each row's index in its
        /// FileAndName, which refreshItem needs later. The download button is appended after the
        /// overlay rows.
        /// </summary>
        public virtual void fillOverlays(VectorNS<FileAndName> fileAndNames)
        {
            try
            {
                this.ignoreSelectionChanges = true;
                deleteAll();


                foreach (FileAndName fileAndName in fileAndNames)
                {
                    int itemIndex = append(createItem(fileAndName));
                    fileAndName.setItemIndex(itemIndex);
                }
                append(new DownloadLayerButton(StringTable.mDownloadLayer, this));

            }
            finally
            {
                // Clearing the flag is queued rather than done here, so toggle handling resumes
                // only when the serial call runs. The finally block queues it even if building a
                // row throws.
                GuiMaster.callSerially(new StopIgnoringSelectionChanges(this));
            }
        }

        /// <summary>
        /// Runnable queued by fillOverlays that turns toggle handling back on.
        /// </summary>
        public class StopIgnoringSelectionChanges : java.lang.Runnable
        {
            private MapLayerView This_xx_MapLayerView_0;
            public StopIgnoringSelectionChanges(MapLayerView This_xx_MapLayerView_0)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public virtual void run()
            {
                This_xx_MapLayerView_0.ignoreSelectionChanges = false;

            }
        }

        public class DownloadLayerButton : SimpleButton
        {
            private MapLayerView This_xx_MapLayerView_0;
            public DownloadLayerButton(string p0, MapLayerView This_xx_MapLayerView_0)
                : base(p0)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public DownloadLayerButton(string p0, string p1, MapLayerView This_xx_MapLayerView_0)
                : base(p0, p1)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            /// <summary>
            /// Opens the layer download URL taken from ServerUrlManager, then calls the
            /// onDownloadOverlaysClicked hook.
            /// </summary>
            public override void onClick()
            {
                AlertBox.showIntent(
                    ServerUrlManager.getInstance().getUrl(ServerUrlManager.WikiLayerDownload));
                this.This_xx_MapLayerView_0.onDownloadOverlaysClicked();
                
            }
        }

   
         /// <summary>
         /// Checkbox used in each row; it forwards its state changes, with the changed item, to
         /// selectedOverlaysChanged.
         /// </summary>
         public class LayerCheckBox : CheckBoxItem
        {
            private MapLayerView This_xx_MapLayerView_0;
            public LayerCheckBox(string p0, MapLayerView This_xx_MapLayerView_0)
                : base(p0)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public LayerCheckBox(string p0, bool p1, MapLayerView This_xx_MapLayerView_0)
                : base(p0, p1)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public LayerCheckBox(string p0, object p1, MapLayerView This_xx_MapLayerView_0)
                : base(p0, p1)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public LayerCheckBox(string p0, object p1, bool p2, MapLayerView This_xx_MapLayerView_0)
                : base(p0, p1, p2)
            {
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public override void itemStateChanged(Item item)
            {
                This_xx_MapLayerView_0.selectedOverlaysChanged(item);
            }
        }

        /// <summary>
        /// Row button that deletes the entry's file or map through LayerDeleterUi; it keeps the
        /// row's checkbox and FileAndName for the delete callbacks.
        /// </summary>
        public class DeleteLayerButton : SimpleButton
        {
            private CheckBoxItem checkBoxItem;
            private FileAndName fileAndName;
            private MapLayerView This_xx_MapLayerView_0;
            public DeleteLayerButton(string p0, CheckBoxItem checkBoxItem, FileAndName fileAndName, MapLayerView This_xx_MapLayerView_0)
                : base(p0)
            {
                this.checkBoxItem = checkBoxItem;
                this.fileAndName = fileAndName;
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public DeleteLayerButton(string p0, string p1, CheckBoxItem checkBoxItem, FileAndName fileAndName, MapLayerView This_xx_MapLayerView_0)
                : base(p0, p1)
            {
                this.checkBoxItem = checkBoxItem;
                this.fileAndName = fileAndName;
                this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
            }
            public override void onClick()
            {
                // Builds the deleter from the entry's FileOrMap with DeleteMode.Delete and a null
                // third argument, then starts its deleteMapYesNo flow.
                new LayerDeleterUi(fileAndName.getFileOrMap(), DeleteMode.Delete, null, checkBoxItem, fileAndName, This_xx_MapLayerView_0).deleteMapYesNo();
            }

            public class LayerDeleterUi : MapDeleterUi
            {
                private CheckBoxItem checkBoxItem;
                private FileAndName fileAndName;
                private MapLayerView This_xx_MapLayerView_0;
                public LayerDeleterUi(FileOrMap p0, DeleteMode p1, object p2, CheckBoxItem checkBoxItem, FileAndName fileAndName, MapLayerView This_xx_MapLayerView_0)
                    : base(p0, p1, p2)
                {
                    this.checkBoxItem = checkBoxItem;
                    this.fileAndName = fileAndName;
                    this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
                }
                public override void beforeDeleteMapUi(FileOrMap map)
                {
                    base.beforeDeleteMapUi(map);
                    // The row's checkbox is cleared before deletion starts.
                    this.checkBoxItem.setSelectedIndex(false);

                }
                public override void afterDeleteMapUi(bool success)
                {
                    if (success)
                    {
                        // After a successful delete the list is reloaded, fetching maps again when
                        // the deleted FileOrMap has no file; after a failed one the form is left
                        // unchanged.
                        this.This_xx_MapLayerView_0.fill(!fileAndName.getFileOrMap().hasFile());
                    }


                }
            }

            /// <summary>
            /// Same behaviour as LayerDeleterUi; only LayerDeleterUi is created by onClick.
            /// </summary>
            public class MapDeleterUi__2 : MapDeleterUi
            {
                private CheckBoxItem checkBoxItem;
                private FileAndName fileAndName;
                private MapLayerView This_xx_MapLayerView_0;
                public MapDeleterUi__2(FileOrMap p0, DeleteMode p1, object p2, CheckBoxItem checkBoxItem, FileAndName fileAndName, MapLayerView This_xx_MapLayerView_0)
                    : base(p0, p1, p2)
                {
                    this.checkBoxItem = checkBoxItem;
                    this.fileAndName = fileAndName;
                    this.This_xx_MapLayerView_0 = This_xx_MapLayerView_0;
                }
                public override void beforeDeleteMapUi(FileOrMap map)
                {
                    base.beforeDeleteMapUi(map);
                    this.checkBoxItem.setSelectedIndex(false);
                }
                public override void afterDeleteMapUi(bool success)
                {
                    if (success)
                    {
                        this.This_xx_MapLayerView_0.fill(!fileAndName.getFileOrMap().hasFile());
                    }
                }
            }
        }

        /// <summary>
        /// Builds one row: an icon, a LayerCheckBox labelled with the entry's 1-based position and
        /// tagged with fileAndName, and an "X" delete button, grouped horizontally.
        /// </summary>
        public virtual Item createItem(FileAndName fileAndName)
        {

            Image imageOfKindProvider = LibMain.getContext().getIcon(
                                  LibMain.getContext().getIconStyleSet().ListsStyleNoBox,
                                  IconState.DefaultPoiOverlay, "map_layers.svg");

            ImageItem imageOfKind = new ImageItem(null, imageOfKindProvider, Item.LAYOUT_DEFAULT, null);

            CheckBoxItem checkBoxItem = new LayerCheckBox(applyNumber(fileAndName.getName(), fileAndName.getSelectionNr()), fileAndName, true, this);
            // Entries that are already open, with a number of 0 or more, start checked.
            if (fileAndName.getSelectionNr() >= 0)
            {
                checkBoxItem.setSelectedIndex(true);
            }


            SimpleButton simpleButton = new DeleteLayerButton("X", checkBoxItem, fileAndName, this);
            simpleButton.setItemBackgroundColor(ColorAppleRed); //apple-red

            HorizontalGrouper horizontalGrouper = new HorizontalGrouper(new GrouperItem[] {
                                                                                              new GrouperItem(imageOfKind,10), //Image
                                                                                              new GrouperItem(checkBoxItem,99), //Map Name
                                                                                              new GrouperItem(simpleButton, 10)//Button
                                                                                          });


            return horizontalGrouper;
        }

        /// <summary>
        /// Relabels the row at fileAndName's stored itemIndex, so that index must have been set by
        /// fillOverlays since the last rebuild. A row without a checkbox is left alone.
        /// </summary>
        public virtual void refreshItem(FileAndName fileAndName)
        {
            CheckBoxItem checkBoxItem = toCheckboxItem(this.@get(fileAndName.getItemIndex()));
            if (checkBoxItem != null)
            {
                checkBoxItem.@set(0, applyNumber(fileAndName.getName(), fileAndName.getSelectionNr()), null);
            }
        }

        /// <summary>
        /// One overlay entry: a display name, a file path, an optional map descriptor, a selection
        /// number and a row index.
        /// </summary>
        public class FileAndName : ObjectJava
        {
            public string name;
            public string @file;
            /// <summary>
            /// -1 while unchecked; otherwise the 0-based place in the opened-overlays order.
            /// </summary>
            public int selectionNr;
            /// <summary>
            /// Row index in the form, set by fillOverlays; -1 until then.
            /// </summary>
            public int itemIndex;

            public pelvabex.map.descriptor.MapDescriptorBase mapDescriptorBase;

            private void initMembers()
            {
                selectionNr = -1;
                itemIndex = -1;
            }

            public FileAndName(string name, string file)
            {
                initMembers();
                this.name = name;
                this.@file = file;
            }


            /// <summary>
            /// Takes the name and path from the descriptor and keeps the descriptor, so
            /// getFileOrMap can build a descriptor-based FileOrMap.
            /// </summary>
            public FileAndName(pelvabex.map.descriptor.MapDescriptorBase map)
            {
                initMembers();
                this.name = map.getMapName();
                this.@file = map.getFilePath();
                this.mapDescriptorBase = map;
            }

            public virtual FileOrMap getFileOrMap()
            {
                // A descriptor, when present, takes precedence over the plain file path.
                if (mapDescriptorBase != null)
                {
                    return new FileOrMap(mapDescriptorBase);
                }
                return new FileOrMap(this.@file);
            }


            public virtual string getName()
            {
                return name;
            }

            public virtual string getFile()
            {
                return @file;
            }

            public virtual int getSelectionNr()
            {
                return selectionNr;
            }

            /// <summary>
            /// Returns this so calls can be chained, as getOpenedOverlays does.
            /// </summary>
            public virtual FileAndName setSelectionNr(int selectionNr)
            {
                this.selectionNr = selectionNr;
                return this;
            }

            public virtual int getItemIndex()
            {
                return itemIndex;
            }

            public virtual FileAndName setItemIndex(int itemIndex)
            {
                this.itemIndex = itemIndex;
                return this;
            }
        }

        /// <summary>
        /// Called after the download page has been opened; it is empty here, so a subclass adds
        /// behaviour by overriding it.
        /// </summary>
        public virtual void onDownloadOverlaysClicked()
        {

        }
        public static java.util.Map<string, FileAndName> getOpenedOverlays()
        {
            // Maps each opened overlay file to a FileAndName with an empty name and the file's
            // index in the opened list: ["a", "b"] gives a→0 and b→1. A null list gives an empty
            // map, and a file listed twice keeps its later index, because put overwrites.
            string[] overlayssettings = TiledMapPostprocessorManager.getInstance().getOpenedOverlayFiles();
            java.util.Map<string, FileAndName> openedOverlaysResult = new HashMap<string, FileAndName>();
            if (overlayssettings != null)
            {
                for (int i = 0; i < overlayssettings.Length; i++)
                {
                    string overlayFile = overlayssettings[i];
                    openedOverlaysResult.put(overlayFile, new FileAndName("", overlayFile).setSelectionNr(i));
                }
            }
            return openedOverlaysResult;
        }

        /// <summary>
        /// Liest die in der Datei gespeicherten Overlay Informationen ein.
        ///  Jeder Eintrag wird als ein {@link FileAndName}-Objekt hinzugefuegt.
        /// </summary>
        /// <returns> eine Liste mit allen {@link FileAndName}Objekten. </returns>
        public static VectorNS<FileAndName> loadOverlays(bool enforceReloadMaps)
        {
            // Descriptors are added first and directory files after them, so map overlays come
            // before plain files in the form.
            VectorNS<FileAndName> result = new VectorNS<FileAndName>();

            {
                foreach (pelvabex.map.descriptor.MapDescriptorBase mapDescriptorBase in
                            (enforceReloadMaps
                                ? MapAtlas.getMaps(5, null)
                                : MapAtlas.getMaps(1) ))
                {
                    // Only descriptors flagged as overlays become entries.
                    if (mapDescriptorBase.isOverlay())
                    {
                        result.add(new FileAndName(mapDescriptorBase));
                    }
                }



                string overlaysDir =
                  Application.getInstance().getDirectory("overlays");

                FileList overlaysFileList = new FileList(1, new string[] { overlaysDir });

                int size = overlaysFileList.getFileCount();
                for (int i = 0; i < size; i++)
                {
                    FileList.FileListEntry fileEntry = overlaysFileList.getFile(i);

                    // Entries marked as deleted are skipped.
                    if (fileEntry.isDeletedFile())
                    {
                        continue;
                    }

                    string fileName = fileEntry.getFileName();

                    // Only file names that OverlayReaderFactory recognises are listed. Name and
                    // file are both the file name, so the row shows the file name.
                    if (OverlayReaderFactory.isKnownOverlayFile(fileName))
                    {
                        result.add(new FileAndName(fileName, fileEntry.getFileName()));
                    }
                }

                // The selection state comes from matching getFile against the opened list by exact
                // string key. An entry is checked only if its file string equals one that
                // TiledMapPostprocessorManager reports; unmatched entries keep -1.
                java.util.Map<string, FileAndName> openedOverlayMap = getOpenedOverlays();
                foreach (FileAndName fileAndName in result)
                {
                    FileAndName openedFileAndName = openedOverlayMap.get(fileAndName.getFile());
                    if (openedFileAndName != null)
                    {
                        fileAndName.setSelectionNr(openedFileAndName.getSelectionNr());
                    }
                }


            }
            return result;
        }


        /// <summary>
        /// Returns the file of a checkbox whose tag is a FileAndName, or null for any other tag.
        /// </summary>
        public static string getFileName(CheckBoxItem checkBoxItem)
		{
			if (checkBoxItem.mTag is FileAndName)
			{
				return ((FileAndName)checkBoxItem.mTag).getFile();
			}
			return null;
		}


        /// <summary>
        /// Prefixes a 1-based number for selected entries: nr 0 with "Roads" gives "[1] Roads", and
        /// any negative nr returns the text unchanged.
        /// </summary>
        public static string applyNumber(string text, int nr)
        {
            return (nr >= 0 ? "[" + (nr + 1) + "] " : "") + text;
        }

		public virtual void refreshState()
		{
			// Reloads the list without forcing maps to be fetched again.
			fill(false);
		}
    }
}
