/*
 * Abstract list screen for managing installed maps. It loads descriptors from MapAtlas, caches
 * them in mGpsMaps, and turns them into group rows and child rows through MapTreeNodeUtil and the
 * item factory. Menu commands are routed to group edits, deletion, scaling, info, key entry,
 * version choice or opening. Heavy work runs as executor tasks that call back into this instance.
 * mLockUI blocks commands while the progress row is shown, until fill clears it. A stored maps
 * hash decides whether initMaps can use a quick scan; subclasses supply opening, closing, deleting
 * and hiding.
 */
#region

using System;
using shared.valderen.crypt;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license;
using pelvabex.map.descriptor;
using pelvabex.map.tree;
using pelvabex.nms;
using pelvabex.util;
using javax.microedition.lcdui;
using java.lang;
using java.util;
using Exception = System.Exception;
using Object = System.Object;
using Log = shared.valderen.util.Log;

#endregion

namespace pelvabex.map
{
    public abstract partial class MapManagementDialog : RichList, CommandListener, MapManagementDialogInterface
    {
        /// <summary>
        /// Form for editing an atlas's online key. showView adds the info text and a text field of
        /// up to 64 characters, prefilled with the current key. The back command returns to the
        /// layer canvas and writes the field back to the atlas. showView must run before back is
        /// handled, because commandAction reads mKey.
        /// </summary>
        public class MapKeyDialog : FormLegacy, CommandListener
        {
            public static Command CMD_BACK = GuiMaster.BACK_CMD;
            public javax.microedition.lcdui.TextField mKey;
            public MapManagementDialog.MapKeyDialog This;
            public MapAtlas mMap;
            public javax.microedition.lcdui.StringItem mInfoText;
            
            public MapKeyDialog(MapAtlas map) : 
                    base(StringTable.mMapKey)
            {
                this.initMembers();
                this.setTicker(null);
                this.addCommand(MapKeyDialog.CMD_BACK);
                this.setCommandListener(this);
                this.mMap = map;
            }
            
            private void  initMembers()
            {
                this.This = this;
            }
            
            public virtual void showView()
            {
                this.mInfoText = new javax.microedition.lcdui.StringItem(null, StringTable.mMapKeyDetail);
                this.append(this.mInfoText);
                this.mKey = new javax.microedition.lcdui.TextField(null, this.mMap.getOnlineKey(), 64, javax.microedition.lcdui.TextField.ANY);
                this.append(this.mKey);
                GuiMaster.getDefaultDisplay().setCurrent(this);
            }
            
            public virtual void hideView()
            {
                this.setTicker(null);
                GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
            }
            
            public virtual void commandAction(Command c, Displayable d)
            {
                try
                {
                    if (c == MapManagementDialog.MapKeyDialog.CMD_BACK)
                    {
                        this.hideView();
                        // Back is the only command, so leaving the form always saves the typed
                        // key. Any exception is logged instead of propagated.
                        this.mMap.setOnlineKey(this.mKey.getString());
                    }
                }
                catch (System.Exception e)
                {
                    shared.valderen.util.Log.logError(e);
                }
            }
        }
        /// <summary>
        /// Modes for initMaps. Only RELOAD_MAPS_LOCAL is tested there, and any other value behaves
        /// like RELOAD_NOTHING.
        /// </summary>
        public const int RELOAD_NOTHING = 0;
        public const int RELOAD_MAPS_LOCAL = 2;
        /// <summary>
        /// When true, the next showDisplayable clears it and queues a reload instead of refilling
        /// from mGpsMaps.
        /// </summary>
        public static bool ForceReload;
        /// <summary>
        /// Property key for MapAtlas.getMapsHash stored as text. initMaps registers it with default
        /// 0 and compares it with the current hash.
        /// </summary>
        public const System.String PROPERTY_MAPS_HASH = "maps_hash";
        public MapManagementDialogItemFactory itemFactory = new MapManagementDialogItemFactory();
        public bool mJumpToLastOpenedMap = true;
        /// <summary>
        /// Descriptors from the latest scan. initMaps, ReloadMapsTask and the deleter replace them,
        /// and fill reads them through addMaps.
        /// </summary>
        public MapDescriptorBase[] mGpsMaps;
        /// <summary>
        /// Rows built by the last addMaps, each group row followed by its children. checkValidItems
        /// walks them.
        /// </summary>
        public shared.valderen.util.VectorNS<ListItem> mFilledListItems;
        public IApplication mApp;
        /// <summary>
        /// True while the progress row is shown. commandAction ignores every command until fill
        /// resets it.
        /// </summary>
        public bool mLockUI;
        /// <summary>
        /// Points to this instance. Nested tasks call fill and afterDeleteMap through it.
        /// </summary>
        public MapManagementDialog mThis;
        public MapGroupTool mMapGroups = new MapGroupTool();
        public bool mCanceled;
        public MapGroupDialog mMapGroupDialog;
        public IAction1<MapDescriptorBase> mPostMapOpenHandler;
        /// <summary>
        /// When false, reloads and deletions reopen the opened map after rescanning.
        /// </summary>
        public bool mDisplayAsDialog;
        public javax.microedition.lcdui.Ticker LoadMapsTicker = new javax.microedition.lcdui.Ticker(StringTable.mCmdKarteSpeichern);
        
        public abstract void hide();
        
        public abstract  void  openMap(MapDescriptorBase map);
        
        public abstract void  prepareDeleteMap(MapDescriptorBase map);
        
        public abstract void  afterDeleteMap(MapDescriptorBase map);
        
        public abstract  void  lastMap();
        
        public abstract bool isClosed();

        public abstract MapDescriptorBase getOpenedMap();
        
        public abstract void download();

        private void initMembers()
        {
            this.mThis = this;
        }

        public MapManagementDialog(IApplication app, bool allowChangeView, bool displayAsDialog)
            : base(StringTable.mMapDlg_Title, 98 | (allowChangeView ? 128 : 0))
        {
            initMembers();
            this.mDisplayAsDialog = displayAsDialog;
            this.mCanceled = false;
            this.mApp = app;
            this.addCommand(this.itemFactory.mBackCommand);
            this.addCommand(this.itemFactory.mSelCommand);
            this.addCommand(this.itemFactory.mCloseCommand);
            this.setSelectCommand(this.itemFactory.mSelCommand);
            this.setCommandListener(this);
        }

        /// <summary>
        /// Returns this so the call can be chained. The handler is queued after every openMapAsync
        /// attempt, whatever its outcome.
        /// </summary>
        public virtual MapManagementDialog setPostMapOpenHandler(IAction1<MapDescriptorBase> handler)
        {
            this.mPostMapOpenHandler = handler;
            return this;
        }

        /// <summary>
        /// Runs initMaps on the executor; InitMapsRunnable swallows every exception, so on failure
        /// finished may never run.
        /// </summary>
        public virtual void  initMapsAsync(int mode, Runnable finished)
        {
            Executor.exec(new MapManagementDialog.InitMapsRunnable(mode, finished, this));
        }
        
        public virtual void  initMaps(int mode, Runnable finished)
        {
            // Example: RELOAD_NOTHING with a stored hash equal to the current one takes the quick
            // branch. A differing hash, or RELOAD_MAPS_LOCAL, queues a reload.
            bool reload = mode == RELOAD_MAPS_LOCAL;
            this.mMapGroups.init();
            // Registering with default 0 means a first run reads 0 and reloads unless the current
            // hash is also 0.
            PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_MAPS_HASH, "0", PropertyTypeInfo.NoGrp);
            int hash_old = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_MAPS_HASH);
            int hash_maps = MapAtlas.getMapsHash();
            if (reload || hash_old != hash_maps)
            {
                // The hash is saved before the reload is queued, so a later initMaps with the same
                // hash takes the quick branch even if this reload failed.
                if (hash_old != hash_maps)
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_MAPS_HASH, "" + hash_maps);
                // On this path finished runs later, from ReloadMapsTask.show, not before initMaps
                // returns.
                this.realoadAsync(false, finished);
            }
            else
            {
                // Quick path: it scans with 3, collects no faulty-descriptor text, and runs
                // finished synchronously on the calling thread.
                this.mGpsMaps = MapAtlas.getMaps(3);
                enforeDescriptionOfAtlasLoaded(this.mGpsMaps);
                initRelatedMaps(this.mGpsMaps);
                if (finished != null)
                {
                    finished.run();
                }
            }
        }

        /// <summary>
        /// Calls getMapDescription(true) on each atlas so descriptions are loaded before the list
        /// is built. The first exception ends the loop and is logged without UI.
        /// </summary>
        public virtual void enforeDescriptionOfAtlasLoaded(MapDescriptorBase[] atlases)
        {
            if (this.mGpsMaps != null)
            {
                try
                {
                    for (int i = 0; i < atlases.Length; i++)
                    {
                        if (atlases[i] is MapAtlas)
                        {
                            atlases[i].getMapDescription(true);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("enforeDescriptionOfAtlasLoaded", e);
                }
            }
        }

        /// <summary>
        /// Only atlases without related map names are linked, each against the whole array, so
        /// repeated calls skip maps already linked.
        /// </summary>
        public virtual void initRelatedMaps(MapDescriptorBase[] maps)
        {
            for (int i = 0; i < maps.Length; i++)
            {
                if (maps[i].mRelatedMapNames == null && maps[i] is MapAtlas)
                    ((MapAtlas) maps[i]).initRelatedMaps(maps);
            }
        }

        /// <summary>
        /// Clears the map's cache (deleteMap false gives ClearCache) and starts deleteMap directly,
        /// without the yes/no step the menu command uses.
        /// </summary>
        public virtual void deleteCache(MapDescriptorBase map, Runnable finished)
        {
            this.createMapDeleter(map, false).setFinishedCallback(finished).deleteMap();
        }
        
        public virtual void  commandAction(Command c, Displayable d)
        {
            // The index is read before the lock check. Commands that need no selected row are
            // handled before the i >= 0 test.
            int i = this.getSelectedIndex();
            if (this.mLockUI)
                return;
            if (c == this.itemFactory.mDelGroupCommand)
            {
                // For this command the selected row's text is taken as the group name.
                this.mMapGroups.deleteGroup(this.getString(i));
                this.fill(true, false);
                return ;
            }
            if (c == this.itemFactory.mBackCommand)
            {
                this.hide();
                return ;
            }
            if (c == this.itemFactory.mReloadCommand)
            {
                // The reload goes online only when Application.hasNet() is true.
                this.realoadAsync(Application.hasNet(), null);
                return ;
            }
            if (c == this.itemFactory.mCloseCommand)
            {
                // The progress row replaces the list and sets mLockUI before the close task is
                // queued.
                this.showProgress();
                this.closeMap(true);
                return ;
            }
            if (i >= 0)
            {
                ListItem item = this.getItem(this.getSelectedIndex());
                // Every row carries a MapTreeNode. For a group row mMap is null, which is how
                // checkValidItems tells group rows apart.
                MapDescriptorBase map = ((MapTreeNode) item.mTag).mMap;
                if (c == this.itemFactory.mAddMapToGroupCommand)
                {
                    this.mMapGroupDialog = new MapManagementDialog.AddToGroupDialog(this.mMapGroups.loadGroups(), map, this);
                    GuiMaster.getDefaultDisplay().setCurrent(this.mMapGroupDialog);
                    return ;
                }
                if (c == this.itemFactory.mRemoveMapFromGroupCommand)
                {
                    this.mMapGroups.removeGroup(map.getPrintName(false));
                    this.fill(true, false);
                    return ;
                }
                if (c == this.itemFactory.mDelCommand || c == this.itemFactory.mDelCommandCache)
                {
                    // Deleting the currently opened map is refused with a message. Clearing its
                    // cache is still allowed.
                    if (c == this.itemFactory.mDelCommand && this.isCurrentlyOpened(map))
                    {
                        AlertBox.showOK(StringTable.mInformation, StringTable.mDelMap, null);
                        return ;
                    }
                    else
                    {
                        this.createMapDeleter(map, (c == this.itemFactory.mDelCommand)).deleteMapYesNo();
                    }
                    return ;
                }
                if (c == this.itemFactory.mCmdMapScale)
                {
                    // The entries x1, x2 and x4 get indexes 0, 1 and 2. getPreScale preselects the
                    // stored index, and PreScaleCommandListener saves the chosen one.
                    ChoiceGroup scale = new ChoiceGroup(StringTable.mCmdMapScale, javax.microedition.lcdui.Choice.EXCLUSIVE);
                    scale.append(StringTable.mCmdMapScale + " x1", null);
                    scale.append(StringTable.mCmdMapScale + " x2", null);
                    scale.append(StringTable.mCmdMapScale + " x4", null);
                    scale.setSelectedIndex(map.getPreScale(), true);
                    CommandListener cl = new MapManagementDialog.PreScaleCommandListener(map, scale, this);
                    Item[] list = new Item[]{scale};
                    AlertBox.showChoice(StringTable.mCmdMapScale, list, null, cl, null, new Command[]{GuiMaster.BACK_CMD, AlertBox.CONTINUING});
                    return ;
                }
                else if (c == this.itemFactory.mAssignToShortcut)
                {
                    MapCommandSelectorView.assignMapToShortcut(Application.getInstance(), map);
                    return ;
                }
                else if (c == this.itemFactory.mCmdMapInfo)
                {
                    this.showMapInfo(map);
                    return ;
                }
                else if (c == this.itemFactory.mCmdMapKey)
                {
                    this.showMapKey(map);
                    return ;
                }
                else if (c == this.itemFactory.mCmdMapVersion || c == this.itemFactory.mIconTabbedCommand)
                {
                    // Precondition: the map must be a MapAtlas. The chooser opens the picked
                    // version and reloads.
                    new MapManagementDialog.MapVersionChooseView__1((MapAtlas) map, ExecutorId.Default, this).showDisplayable(null);
                    return ;
                }
                else
                {
                    // Any other command, including the select command, runs the node's own action
                    // or opens its map.
                    executeNodeAction(item);
                }
            }
        }

        public virtual void executeNodeAction(ListItem currentItem)
        {
            MapTreeNode node = (MapTreeNode)currentItem.mTag;
            var action = node.getAction();
            // A node action takes precedence; only nodes without one open their map through the
            // open task.
            if (action != null)
            {
                action.run();
            }
            else
            {
                openMapAsync(node.mMap, null);
            }
        }

        public virtual void openMapAsync(MapDescriptorBase map, Runnable finished)
        {
            MapManagementDialog This = this;
            Executor.exec(new MapManagementDialog.UITask__1(map, finished, This));
        }

        public virtual void showMapInfo(MapDescriptorBase map)
        {
            Executor.exec(new MapManagementDialog.ShowMapInfoRunnable(map));
        }

        public virtual void closeMap(bool hide)
        {
            Executor.exec(new MapManagementDialog.CloseMapTask(hide, this));
        }

        public virtual void  showProgress()
        {
            // Replaces all rows with one waiting row and locks commands until the next fill.
            this.deleteAll();
            this.append(StringTable.mWaiting, Icons.getDialogIcon("hourglass.svg"));
            this.mLockUI = true;
        }


        /// <summary>
        /// Accumulates flags over the maps of one group. Each flag becomes true once any map
        /// reports it and then stays true; for example, updates (false, true) then (true, false)
        /// leave both set.
        /// </summary>
        public class GroupState : ObjectJava
        {
            public bool containsValidState = false;
            public bool containsNewState = false;

            public virtual void  update(bool valid, bool isnew)
            {
                if (!this.containsValidState)
                    this.containsValidState = valid;
                if (!this.containsNewState)
                    this.containsNewState = isnew;
            }

            public virtual bool containsValid()
            {
                return this.containsValidState;
            }

            public virtual bool containsNew()
            {
                return this.containsNewState;
            }
        }

        public virtual void  addMaps(MapDescriptorBase[] maps)
        {
            // Rebuilds from scratch: one row per group node from createSortedTree, then one row
            // per child with mParent pointing at the group row. With maps null, both the list and
            // mFilledListItems end up empty.
            this.deleteAll();
            shared.valderen.util.VectorNS<ListItem> listItemsTemp = new shared.valderen.util.VectorNS<ListItem>();
            if (maps != null)
            {
                shared.valderen.util.VectorNS<MapTreeNode> tree = MapTreeNodeUtil.createSortedTree(this.mMapGroups, maps);
                MapTreeNode[] groups = tree.toArray(new MapTreeNode[tree.size()]);
                for (int j = 0; j < groups.Length; j++)
                {
                    ListItem li = this.itemFactory.createListItem(groups[j]);
                    // When the factory gives no row for a group, that group's children are skipped
                    // too. Child rows are used without a null check.
                    if (li != null)
                    {
                        this.appendEx(li);
                        listItemsTemp.add(li);
                        MapTreeNode[] mapTreeNode = groups[j].mChilds.toArray(new MapTreeNode[groups[j].mChilds.size()]);
                        int mapTreeNode_Length = mapTreeNode.Length;
                        for (int i = 0; i < mapTreeNode_Length; i++)
                        {
                            MapTreeNode child = mapTreeNode[i];
                            ListItem li2 = this.itemFactory.createListItem(child);
                            li2.mParent = li;
                            this.appendEx(li2);
                            listItemsTemp.add(li2);
                        }
                    }
                }
            }
            // Assigned only after the loop, so readers never see a partly built list.
            mFilledListItems = listItemsTemp;
        }

        public virtual MapDeleterUi createMapDeleter(MapDescriptorBase map, bool deleteMap)
        {
            // mThis goes to the base as its third argument and this as the owner; both refer to
            // this same instance.
            return new MapManagementDialog.MapDeleterUi__1(new FileOrMap(map), (deleteMap ? DeleteMode.Delete : DeleteMode.ClearCache), this.mThis, this);
        }
        
        public virtual void  fill(bool update, bool show)
        {
            // Serializes fill calls coming from different executor callbacks, so list rebuilds
            // don't interleave.
            lock (this)
            {
                this.mLockUI = false;
                if (update)
                {
                    this.addMaps(this.mGpsMaps);
                    // The first row is selected only when there are more than two rows.
                    if (this.size() > 2)
                        this.setSelectedIndex(0, false);
                }
                if (show)
                {
                    GuiMaster.getDefaultDisplay().setCurrent(this);
                }
            }
        }

        public virtual void realoadAsync(bool online, Runnable finished)
        {
            GuiMaster.startProgressAnimationTicker(true, StringTable.mCmdLoadMaps);
            Executor.exec(new MapManagementDialog.ReloadMapsTask(finished, online, this));
        }
        
        public virtual void  showDisplayable(bool show)
        {
            // On this path the show argument is ignored. The reload's show refills the list
            // without setting the display.
            if (ForceReload)
            {
                ForceReload = false;
                this.realoadAsync(false, null);
            }
            else
            {
                this.fill(true, show);
            }
        }

        public virtual bool isCurrentlyOpened(MapDescriptorBase map)
        {
            // Uses the map's own Equals with the opened map as argument, so map must not be null.
            return map.Equals(this.getOpenedMap());
        }

        /// <summary>
        /// Refreshes labels and icons after the list is built. Each map row gets its print name and
        /// an icon for whether it contains the current location and whether it is opened. Group
        /// rows with a null map are collected, then given an icon from their GroupState's valid
        /// flag. The first opened row gets focus once, after which mJumpToLastOpenedMap stays
        /// false.
        /// </summary>
        public virtual void checkValidItems()
        {
            shared.valderen.util.VectorNS<ListItem> items = this.mFilledListItems;
            if (items == null || (items.size() == 0))
                return ;
            MapDescriptorBase currentMap = this.getOpenedMap();
            int index = -1;
            Coordinate loc = Application.getInstance().getMap().getMapLocation();
            Hashtable<string, MapManagementDialog.GroupState> groups = new Hashtable<string, MapManagementDialog.GroupState>();
            VectorNS<ListItem> emptyGroups = new VectorNS<ListItem>();
            foreach (ListItem item in items)
            {
                if (!(item.mTag is MapTreeNode))
                {
                    continue;
                }
            
                MapTreeNode node = (MapTreeNode)item.mTag;
                MapDescriptorBase map = node.mMap;
                if (map == null)
                {
                    emptyGroups.add(item);
                    continue;
                }
                bool opened = map.Equals(this.getOpenedMap());
                // With no known location, every map counts as not valid.
                bool valid = loc != null && map.containsLocation(loc);
                // newer only feeds GroupState; group icons use only containsValid.
                bool newer = map.hasNewerVersion();
            
                this.set(item.mId, map.getPrintName(true), this.itemFactory.getIcon(node, valid, opened));
                if (opened && (index == - 1))
                {
                    index = item.mId;
                }
                if (groups != null)
                {
                    // Maps in no group add nothing to the table.
                    string group = this.mMapGroups.getGroupForMap(map.getPrintName(false), map.isOverlay());
                    if (group != null)
                    {
                        MapManagementDialog.GroupState info = groups.get(group);
                        if (info == null)
                        {
                            info = new MapManagementDialog.GroupState();
                            groups.put(group, info);
                        }
                        info.update(valid, newer);
                    }
                }
            }
            foreach (ListItem item in emptyGroups)
            {
                // The row text is looked up as the group name, so a group with none of its maps
                // seen above keeps its old icon.
                string name = item.mText;
                MapManagementDialog.GroupState info = groups.get(name);
                if (info != null)
                {
                    this.set(item.mId, name, this.itemFactory.getIcon((MapTreeNode) item.mTag, info.containsValid(), false));
                }
            }
            if (this.mJumpToLastOpenedMap && (index != - 1))
            {
                this.mJumpToLastOpenedMap = false;
                this.setFocus(index, true);
            }
        }

        public virtual void  showMapKey(MapDescriptorBase map)
        {
            // Precondition: the map must be a MapAtlas, or the cast throws before the form is
            // built.
            new MapManagementDialog.MapKeyDialog((MapAtlas) map).showView();
        }
    }
}
