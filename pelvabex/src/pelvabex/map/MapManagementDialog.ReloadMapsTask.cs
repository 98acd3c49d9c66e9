/*
 * Task that rescans installed maps and refreshes grouping. init does the work. It picks the scan
 * mode, clearing FileDB first when online, and stores the result in the owner's mGpsMaps. It then
 * applies the default group arrangement, loads atlas descriptions, links related maps and reopens
 * the current map when embedded. Descriptor problems are collected into mErr rather than thrown.
 * show stops the progress ticker that realoadAsync started, refills the list or hides on error,
 * logs a cancel, and always runs the completion callback.
 */
#region

using System;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.map.descriptor;
using pelvabex.map.tree;
using pelvabex.nms;
using pelvabex.util;
using java.lang;
using pelvabex.io;
using Log = shared.valderen.util.Log;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class ReloadMapsTask : UITask
        {
            private java.lang.Runnable finished;
            private bool online;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public ReloadMapsTask(java.lang.Runnable finished, bool online, MapManagementDialog This_xx_MapManagementDialog_0)
            {
                this.finished = finished;
                this.online = online;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }

            public ReloadMapsTask(bool p0, java.lang.Runnable finished, bool online, MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0)
            {
                this.finished = finished;
                this.online = online;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }

            public override void init()
            {
                StringBuffer faultyDescriptors = new StringBuffer();
                // Online reloads clear FileDB and scan with 39. When PhoneInfo.isVendor(1) is
                // true, the online flag is ignored here and the local scan with 7 runs.
                if (online && !PhoneInfo.isVendor(1))
                {
                    FileDB.clear();
                    This_xx_MapManagementDialog_0.mGpsMaps = MapAtlas.getMaps(39, faultyDescriptors);
                }
                else
                {
                    This_xx_MapManagementDialog_0.mGpsMaps = MapAtlas.getMaps(7, faultyDescriptors);
                }
                // The original online flag is passed on, so group defaults can follow the online
                // source even when the vendor check forced a local scan.
                System.String defaultMapArrangement = NetContentLoader.getInstance().getMapGroups(online);
                This_xx_MapManagementDialog_0.mMapGroups.applyDefaultGroups(defaultMapArrangement);
                This_xx_MapManagementDialog_0.enforeDescriptionOfAtlasLoaded(This_xx_MapManagementDialog_0.mGpsMaps);
                This_xx_MapManagementDialog_0.initRelatedMaps(This_xx_MapManagementDialog_0.mGpsMaps);
                // Only an embedded list reopens the opened map, so that map is rebound after the
                // rescan.
                if (!This_xx_MapManagementDialog_0.mDisplayAsDialog)
                {
                    if (This_xx_MapManagementDialog_0.getOpenedMap() != null)
                    {
                        This_xx_MapManagementDialog_0.openMap(This_xx_MapManagementDialog_0.getOpenedMap());
                    }
                }
                // Unlike the deleter, faulty descriptors do not abort here. The maps already found
                // stay in mGpsMaps, and the message travels to show through mErr.
                if (faultyDescriptors.Length() > 0)
                {
                    this.mErr = new System.Exception(StringTable.mMapInvalidDescriptors + " " + faultyDescriptors.ToString());
                }
            }
            
            public override void  show()
            {
                // The cancel state is sampled before startProgressAnimationTicker(false, null)
                // ends the animation begun by realoadAsync.
                This_xx_MapManagementDialog_0.mCanceled = GuiMaster.isProgressAnimationCanceled();
                GuiMaster.startProgressAnimationTicker(false, null);
                if (this.mErr == null)
                {
                    This_xx_MapManagementDialog_0.mThis.fill(true, false);
                }
                else
                {
                    // On a descriptor error the list is not refilled. The dialog hides and the
                    // message is logged.
                    This_xx_MapManagementDialog_0.hide();
                    Log.logError(this.mErr.ToString());
                }
                if (This_xx_MapManagementDialog_0.mCanceled)
                {
                    // mErr is null here when the scan itself succeeded and only the cancel was
                    // seen.
                    Log.logError("Karten konnte nicht geladen werden, abgebrochen!", this.mErr);
                }
                // finished runs on both the success and error paths. initMaps depends on this to
                // deliver its callback after a reload.
                if (this.finished != null)
                {
                    this.finished.run();
                }
            }
        }
    }
}
