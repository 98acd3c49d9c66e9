/*
 * Builds a popup form listing an offline map, and in delete mode the maps it names as related,
 * then turns the user's choice into FileOrMap entries for delete. The constructor records the map
 * and whether it has related maps, then queues FillTask. FillTask's init resolves the related
 * nicknames into descriptors, and its show appends one row per map while createItem collects their
 * checkboxes in mCheckBoxItems. The first checkbox, the main map, drives the others through
 * MapNameCheckBox. On the delete command or Back, commandAction passes either the selected maps or
 * null to delete and hides the popup.
 */
namespace pelvabex.map
{
    using CheckBoxItem = shared.valderen.microedition.lcdui.CheckBoxItem;
    using IconState = shared.valderen.util.IconState;
    using ImageItem = javax.microedition.lcdui.ImageItem;
    using System.Collections.Generic;
    using CommandListener = javax.microedition.lcdui.CommandListener;
    using Item = javax.microedition.lcdui.Item;
    using Displayable = javax.microedition.lcdui.Displayable;
    using Form = javax.microedition.lcdui.Form;
    using Image = javax.microedition.lcdui.Image;
    using StringItem = javax.microedition.lcdui.StringItem;
    using VisualisationMode = shared.valderen.microedition.lcdui.VisualisationMode;
    using StringTable = shared.valderen.lang.StringTable;
    using GrouperItem = shared.valderen.microedition.lcdui.GrouperItem;
    using HorizontalGrouper = shared.valderen.microedition.lcdui.HorizontalGrouper;
    using ShowDisplayableParameter = shared.valderen.microedition.lcdui.showparams.ShowDisplayableParameter;
    using LibMain = valderen.util.LibMain;
    using UITask = shared.valderen.util.UITask;
    using Executor = pelvabex.util.Executor;
    using pelvabex.map.descriptor;
    using java.lang;
    using shared.valderen.util;
    using javax.microedition.lcdui;
    using shared.valderen.lang;
    using pelvabex.gui;
    using pelvabex.map;

    /// <summary>
    /// Popup asking which offline map, and in map mode which of its related maps, to delete.
    /// </summary>
    public class MapDeleterView : Form, CommandListener
    {

        /// <summary>
        /// Static, so every instance shares one Command object and commandAction recognises it by
        /// reference.
        /// </summary>
        public static Command CommandDelMap = new Command(StringTable.mDelete, Command.SCREEN, 2);
        public MapDescriptorBase mMap;
        /// <summary>
        /// Filled by createItem in row order: index 0 is the main map, then related maps in the
        /// order of mRelatedMapNames.
        /// </summary>
        public VectorNS<CheckBoxItem> mCheckBoxItems = new VectorNS<CheckBoxItem>();
        /// <summary>
        /// Decides whether rows get checkboxes and whether getFileOrMaps reads them; set once in
        /// the constructor before filling.
        /// </summary>
        public bool mHasRelatedMap = false;

        /// <summary>
        /// Related maps are only considered in MAP mode; in the other mode mHasRelatedMap stays
        /// false and only this map is offered.
        /// </summary>
        public MapDeleterView(MapDescriptorBase map, DeleteMode mode) : base(mode == DeleteMode.Delete ? StringTable.mCmdKarteLoeschen : StringTable.mCmdCacheLoeschen, VisualisationMode.DisplayAsPopup)
        {
            // mMap and mHasRelatedMap must be set before fill, because FillTask reads both of
            // them.
            this.mMap = map;
            if (mode == DeleteMode.Delete)
            {
                this.mHasRelatedMap = this.hasRelatedMap(this.mMap);
            }
            this.fill(true);
            this.addCommand(CommandDelMap);
            this.addCommand(GuiMaster.BACK_CMD);
            this.setCommandListener(this);
        }

        /// <summary>
        /// The argument is not used; filling always goes through the UI task.
        /// </summary>
        public virtual void fill(bool withRelatedMaps)
        {
            Executor.exec(new FillTask(this));
        }

        public override void showDisplayable(ShowDisplayableParameter params2)
        {
            base.showDisplayable(params2);
        }

        /// <summary>
        /// False for a null or empty name list, so such a map gets the same single-row handling as
        /// the other mode.
        /// </summary>
        public virtual bool hasRelatedMap(MapDescriptorBase map)
        {
            return ((map.mRelatedMapNames != null) && (map.mRelatedMapNames.size() > 0));
        }

        /// <summary>
        /// Only with related maps does each row get a checkbox that is collected in mCheckBoxItems,
        /// in append order.
        /// </summary>
        public virtual Item createItem(MapDescriptorBase map)
        {
            // The icon follows the row's own map, while the checkbox choice below follows the
            // view-wide flag, so a related map that itself lists related maps still gets the
            // layered icon.
            string icon = this.hasRelatedMap(map) ? "map_layers.svg" : "map.svg";
            Image image = LibMain.getContext().getIcon(LibMain.getContext().getIconStyleSet().ListsStyleNoBox, IconState.DefaultPoiOverlay, icon);
            ImageItem imageItem = new ImageItem(null, image, 0, null);
            Item nameItem = null;
            if (this.mHasRelatedMap)
            {
                // The tag carries the map so getFileOrMaps can recover it, and relatedMap is the
                // view flag, which MapNameCheckBox checks before acting as master.
                CheckBoxItem mapNameItem = new MapNameCheckBox(map.mMapNickName, new MapItemTag(map, this.mHasRelatedMap), true, this);
                this.mCheckBoxItems.add(mapNameItem);
                nameItem = mapNameItem;
            }
            else
            {
                nameItem = new StringItem(map.mMapNickName, null);
            }
            // Icon and name share the row width with weights 10 and 99.
            GrouperItem[] grouperItems = new GrouperItem[] { new GrouperItem(imageItem, 10), new GrouperItem(nameItem, 0x63) };
            // The grouper lays out icon and name side by side as one form row.
            return new HorizontalGrouper(grouperItems);
        }

        /// <summary>
        /// The array has one slot per checkbox in the same order; unselected rows leave null
        /// entries, so callers must skip nulls.
        /// </summary>
        public virtual FileOrMap[] getFileOrMaps()
        {
            FileOrMap[] result = null;
            if (this.mHasRelatedMap)
            {
                // Sized from the checkboxes created so far. With one main map and two related maps
                // where only the second related map is ticked, the result is [null, null, entry
                // for that map].
                int value = this.mCheckBoxItems.size();
                result = new FileOrMap[value];
                for (int i = 0; i < value; i++)
                {
                    CheckBoxItem checkBoxItem = this.mCheckBoxItems.get(i);
                    if (checkBoxItem.isSelected())
                    {
                        result[i] = new FileOrMap(((MapItemTag) checkBoxItem.mTag).map);
                    }
                }
            }
            else
            {
                // Without related maps there are no checkboxes, so the main map is returned on its
                // own.
                result = new FileOrMap[] { new FileOrMap(this.mMap) };
            }
            return result;
        }

        public virtual void delete(FileOrMap[] maps)
        {
        }

        /// <summary>
        /// Back calls delete with null to mean nothing is deleted; the popup is hidden in both
        /// cases.
        /// </summary>
        public virtual void commandAction(Command c, Displayable d)
        {
            // Any other command skips both branches but still reaches hideDisplayable.
            if (c == GuiMaster.BACK_CMD)
            {
                this.delete(null);
            }
            else if (c == CommandDelMap)
            {
                this.delete(this.getFileOrMaps());
            }
            this.hideDisplayable();
        }

        /// <summary>
        /// Tag attached to each checkbox, pairing the map it stands for with the view's related-map
        /// flag at creation time.
        /// </summary>
        public class MapItemTag : ObjectJava
        {
            public bool relatedMap;
            public MapDescriptorBase map;

            public MapItemTag(MapDescriptorBase map, bool relatedMap)
            {
                this.map = map;
                this.relatedMap = relatedMap;
            }
        }

        /// <summary>
        /// Holds a back reference to the view; init builds maps and show appends rows from it, so
        /// show depends on init having run.
        /// </summary>
        public class FillTask : UITask
        {
            private MapDeleterView This_xx_MapDeleterView_0;
            public MapDescriptorBase[] maps;

            public FillTask(MapDeleterView This_xx_MapDeleterView_0)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }

            public FillTask(bool p0, MapDeleterView This_xx_MapDeleterView_0) : base(p0)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }

            /// <summary>
            /// maps[0] is always the main map, followed by related maps looked up by nickname in
            /// list order.
            /// </summary>
            public override void init()
            {
                if (this.This_xx_MapDeleterView_0.mHasRelatedMap)
                {
                    // The array has one slot more than the name list, for the main map; with three
                    // related names it holds four descriptors.
                    int relatedMapsCount = this.This_xx_MapDeleterView_0.mMap.mRelatedMapNames.size();
                    this.maps = new MapDescriptorBase[relatedMapsCount + 1];
                    this.maps[0] = this.This_xx_MapDeleterView_0.mMap;
                    for (int i = 0; i < relatedMapsCount; i++)
                    {
                        string mapName = this.This_xx_MapDeleterView_0.mMap.mRelatedMapNames.elementAt(i);
                        // Each slot holds whatever getMapByNickName returns for that name.
                        this.maps[i + 1] = MapAtlas.getMapByNickName(mapName);
                    }
                }
                else
                {
                    // Without related maps the array holds just the main map, and show appends
                    // only its row.
                    this.maps = new MapDescriptorBase[] { this.This_xx_MapDeleterView_0.mMap };
                }
            }

            /// <summary>
            /// The main map's checkbox is the first one; it is preselected and left enabled because
            /// mHasRelatedMap is true here.
            /// </summary>
            public override void show()
            {
                // Appending the main map before the others is what puts its checkbox at index 0,
                // which MapNameCheckBox's master test compares against.
                this.This_xx_MapDeleterView_0.append(this.This_xx_MapDeleterView_0.createItem(this.This_xx_MapDeleterView_0.mMap));
                if (this.This_xx_MapDeleterView_0.mHasRelatedMap)
                {
                    // A separator heading between the main map and its related maps.
                    StringItem related = new StringItem(null, StringTable.mContainedOfflineMaps);
                    related.enableSeparatorStyle();
                    related.setItemTextColor(-16777216);
                    this.This_xx_MapDeleterView_0.append(related);
                    int relatedMapsCount = this.maps.Length;
                    // Starts at 1 because maps[0] is the main map, already appended above.
                    for (int i = 1; i < relatedMapsCount; i++)
                    {
                        this.This_xx_MapDeleterView_0.append(this.This_xx_MapDeleterView_0.createItem(this.maps[i]));
                    }
                    this.This_xx_MapDeleterView_0.mCheckBoxItems.firstElement().setSelectedIndex(true);
                    this.This_xx_MapDeleterView_0.mCheckBoxItems.firstElement().setEnabled(this.This_xx_MapDeleterView_0.mHasRelatedMap);
                }
                // The form is shown only after all rows are appended.
                this.This_xx_MapDeleterView_0.showDisplayable(null);
            }
        }

        /// <summary>
        /// Checkbox holding a reference to its view so it can reach the sibling checkboxes in
        /// mCheckBoxItems; createItem uses the four-argument constructor.
        /// </summary>
        public class MapNameCheckBox : CheckBoxItem
        {
            private MapDeleterView This_xx_MapDeleterView_0;

            public MapNameCheckBox(string p0, MapDeleterView This_xx_MapDeleterView_0) : base(p0)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }
            public MapNameCheckBox(string p0, bool p1, MapDeleterView This_xx_MapDeleterView_0) : base(p0, p1)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }
            public MapNameCheckBox(string p0, object p1, MapDeleterView This_xx_MapDeleterView_0) : base(p0, p1)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }
            public MapNameCheckBox(string p0, object p1, bool p2, MapDeleterView This_xx_MapDeleterView_0) : base(p0, p1, p2)
            {
                this.This_xx_MapDeleterView_0 = This_xx_MapDeleterView_0;
            }

            /// <summary>
            /// Only the first checkbox, the main map, acts as master: selecting it forces all
            /// related maps selected and locked, deselecting unlocks them.
            /// </summary>
            public override void itemStateChanged(Item item)
            {
                // Requires both the related flag in the tag and identity with the first checkbox,
                // so changes on related-map checkboxes fall through without effect.
                if (((this.mTag is MapItemTag) && ((MapItemTag) this.mTag).relatedMap) && (this.This_xx_MapDeleterView_0.mCheckBoxItems.firstElement() == this))
                {
                    if (this.isSelected())
                    {
                        // Every sibling is ticked and disabled, so the main map cannot be deleted
                        // without its related maps.
                        using (IEnumerator<CheckBoxItem> enumerator = this.This_xx_MapDeleterView_0.mCheckBoxItems.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                CheckBoxItem checkBoxItem = enumerator.Current;
                                if (checkBoxItem != this)
                                {
                                    checkBoxItem.setSelectedIndex(true);
                                    checkBoxItem.setEnabled(false);
                                }
                            }
                            // Returning here skips the unlocking loop below; the using block still
                            // disposes the enumerator.
                            return;
                        }
                    }

                    // Unlocking keeps their current selection; they are not cleared.
                    using (IEnumerator<CheckBoxItem> enumerator = this.This_xx_MapDeleterView_0.mCheckBoxItems.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            CheckBoxItem checkBoxItem = enumerator.Current;
                            if (checkBoxItem != this)
                            {
                                checkBoxItem.setEnabled(true);
                            }
                        }
                    }
                }
            }
        }
    }
}
