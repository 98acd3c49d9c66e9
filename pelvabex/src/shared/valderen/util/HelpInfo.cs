/*
 * Defines a fixed catalogue of menu and help entries. Each entry has an id, a display name read
 * from StringTable, an icon file name, a detail text, an optional wiki URL and a flag for use as
 * an app command. The entries form a two-level tree: entries with a null parent act as top-level
 * groups, and the rest point to one of them, with ids in blocks of thousands per group. Static
 * fields are initialized in textual order, so a group must be declared before its children, and
 * GroupOrder must come after every group it lists, or those slots would read null. Chaining
 * defaultWikiUrl derives an entry's help URL from its name, clone hands out numbered variants of
 * an entry, and toCommand turns an entry into an LCDUI Command.
 */
using System;
using shared.valderen.lang;
using java.lang;
using javax.microedition.lcdui;



namespace shared.valderen.util
{
	public class HelpInfo : ObjectJava, INamed
	{
		/// <summary>
		/// Named values for the last constructor argument, so each row of the table reads
		/// AsAppCommand or NoAppCommand instead of a bare true or false. The row's value is read
		/// once, when the entries are initialized.
		/// </summary>
		public static bool AsAppCommand = true;
		public static bool NoAppCommand = false;

        /// <summary>
        /// Catch-all group with id 100 and an empty icon and detail. getParent falls back to it for
        /// every entry whose parent is null, including this entry itself.
        /// </summary>
        public static HelpInfo HelpDefaultGroup = new HelpInfo(null, 100, StringTable.mCmdGrpSonstige, "", "", null, NoAppCommand);
        /// <summary>
        /// Entries built without a defaultWikiUrl call keep the null info URL passed here.
        /// </summary>
        public static HelpInfo HelpDefault_Whistle = new HelpInfo(HelpDefaultGroup, 200, StringTable.mCmdWhistleDetection, "whistle.svg", StringTable.mCmdWhistleDetectionDetail, null, AsAppCommand);
        /// <summary>
        /// defaultWikiUrl runs on the new instance right after the constructor has stored the
        /// StringTable name, and it returns that same instance, so the field still receives the
        /// entry.
        /// </summary>
        public static HelpInfo HelpDefault_LayerSwitch = new HelpInfo(HelpDefaultGroup, 300, StringTable.mCmdLayerSwitch, "map.svg", StringTable.mCmdLayerSwitchDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpDefault_ToggleRasterOverlays = new HelpInfo(HelpDefaultGroup, 400, StringTable.mCmdToggleRasterLayer, "close_map.svg", StringTable.mCmdToggleRasterLayerDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpDefault_Gps = new HelpInfo(HelpDefaultGroup, 600, StringTable.mCmdGps, "gps.svg", StringTable.mCmdGpsDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpDefault_Help = new HelpInfo(HelpDefaultGroup, 700, StringTable.mPCHelp, "help.svg", StringTable.mPCHelpDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpDefault_Properties = new HelpInfo(HelpDefaultGroup, 800, StringTable.mProperties, "prop.svg", StringTable.mPropertiesDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpDefault_Exit = new HelpInfo(HelpDefaultGroup, 900, StringTable.mExit, "exit.svg", StringTable.mExitDetail, null, AsAppCommand).defaultWikiUrl();
        /// <summary>
        /// A group entry: its parent is null and it is not an app command, but unlike the catch-all
        /// group it carries an icon and a detail text.
        /// </summary>
        public static HelpInfo HelpPois = new HelpInfo(null, 1000, StringTable.mCmdGrpWegpunkt, "wp.svg", StringTable.mCmdGrpWegpunktDetail, null, NoAppCommand);
        public static HelpInfo HelpPois_Add = new HelpInfo(HelpPois, 1100, StringTable.mCmdAddPoint, "add_wp.svg", StringTable.mCmdAddPointInfo, null, AsAppCommand);
        public static HelpInfo HelpPois_ShowList = new HelpInfo(HelpPois, 1200, StringTable.mWaypoints, "wp_list.svg", StringTable.mWaypointsInfo, null, NoAppCommand).defaultWikiUrl();
        public static HelpInfo HelpPois_SetDestPt = new HelpInfo(HelpPois, 1300, StringTable.mCmdDest, "zielpunkt_set.svg", StringTable.mCmdDestDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpPois_ClearDestPt = new HelpInfo(HelpPois, 1400, StringTable.mCmdClearDest, "zielpunkt_remove.svg", StringTable.mCmdClearDestDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack = new HelpInfo(null, 2000, StringTable.mCmdGrpTrack, "track.svg", StringTable.mCmdGrpTrackDetail, null, NoAppCommand);
        public static HelpInfo HelpTrack_StartRecord = new HelpInfo(HelpTrack, 2100, StringTable.mCmdRecordTrack, "record_track.svg", StringTable.mCmdRecordTrackDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack_DrawTrack = new HelpInfo(HelpTrack, 2200, StringTable.mTrackDlg_DrawTrack, "edit_track.svg", StringTable.mTrackDlg_DrawTrackDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack_EditTrack = new HelpInfo(HelpTrack, 2300, StringTable.mCmdEditTrack, "edit_track.svg", StringTable.mCmdEditTrackDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack_OpenTrack = new HelpInfo(HelpTrack, 2400, StringTable.mCmdOpenTrack, "track.svg", StringTable.mCmdOpenTrackDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack_CloseTrack = new HelpInfo(HelpTrack, 2500, StringTable.mTrackDlg_CloseTrack, "close_track.svg", StringTable.mCmdCloseTrackDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpTrack_Overlays = new HelpInfo(HelpTrack, 2600, StringTable.mOverlayPlugin_Title, "info_track.svg", StringTable.mOverlayPlugin_TitleDetail, null, AsAppCommand);
        public static HelpInfo HelpTrack_Operations = new HelpInfo(HelpTrack, 2700, StringTable.mCmdTrackOperations, "info_track.svg", StringTable.mCmdTrackOperationsDetail, null, AsAppCommand);
        /// <summary>
        /// The track operation entries take HelpTrack as their parent, not HelpTrack_Operations, so
        /// in the tree they are siblings of the other track commands, with ids from 2810 to 2900.
        /// </summary>
        public static HelpInfo HelpTrackOperations_NavigateToStartPoint = new HelpInfo(HelpTrack, 2810, StringTable.mCmdNavigateToStart, "statistic_distance_start.svg", StringTable.mCmdNavigateToStartDetail, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_SendViaEmail = new HelpInfo(HelpTrack, 2820, StringTable.mSendFile, "nms_send.svg", StringTable.mSendFile, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_SendTo = new HelpInfo(HelpTrack, 2830, StringTable.mSendTo, "nms_send.svg", StringTable.mSendToDetail, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_Bookmark = new HelpInfo(HelpTrack, 2840, StringTable.mAddBookmark, "add_wp.svg", StringTable.mAddBookmark, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_Mirror = new HelpInfo(HelpTrack, 2850, StringTable.mTrackDlg_MirrorTrack, "open_track.svg", StringTable.mTrackDlg_MirrorTrack, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_Add = new HelpInfo(HelpTrack, 2850, StringTable.mTrackDlg_AddTrack, "open_track.svg", StringTable.mTrackDlg_AddTrack, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_StoreAsGpx = new HelpInfo(HelpTrack, 2860, StringTable.mTrackDlg_StoreAsGPX, "open_track.svg", StringTable.mTrackDlg_StoreAsGPX, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_AppendTrack = new HelpInfo(HelpTrack, 2870, StringTable.mTrackDlg_AppendTrack, "open_track.svg", StringTable.mTrackDlg_AppendTrack, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_ChangeActivity = new HelpInfo(HelpTrack, 2880, StringTable.mPropertySportType, "wandern.svg", StringTable.mPropertySportTypeInfo, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_AdjustAltitude = new HelpInfo(HelpTrack, 2890, StringTable.mTrackDlg_SRTMAdjust, "open_track.svg", StringTable.mTrackDlg_SRTMAdjust, null, AsAppCommand);
        public static HelpInfo HelpTrackOperations_ShowTrackInfo = new HelpInfo(HelpTrack, 2900, StringTable.mTrackDlg_RecordTrackName, "track.svg", StringTable.mTrackDlg_RecordTrackName, null, AsAppCommand);
        /// <summary>
        /// A top-level entry that is itself an app command with a wiki URL, not a group with
        /// children.
        /// </summary>
        public static HelpInfo HelpStartNavigation = new HelpInfo(null, 3000, StringTable.mCmdNavToCoord, "zielpunkt_set.svg", StringTable.mCmdNavToCoordDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpSearch = new HelpInfo(null, 4000, StringTable.mCmdGrpSearch, "lsearch.svg", "", null, NoAppCommand);
        public static HelpInfo HelpSearch_Location = new HelpInfo(HelpSearch, 4100, StringTable.mCmdSearch, "lsearch.svg", StringTable.mCmdSearchDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpSearch_Touren = new HelpInfo(HelpSearch, 4200, StringTable.mChoiceTourSearch, "tsearch.svg", StringTable.mChoiceTourSearchDetails, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpSearch_LastSearch = new HelpInfo(HelpSearch, 4300, StringTable.mSearchResult, "search_res.svg", StringTable.mSearchResultDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpSearch_History = new HelpInfo(HelpSearch, 4400, StringTable.mCmdHistory, "history.svg", StringTable.mCmdHistoryDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpSearch_Bookmarks = new HelpInfo(HelpSearch, 4500, StringTable.mCmdBookmark, "directory.svg", StringTable.mCmdBookmarkDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo Help3dOperations = new HelpInfo(null, 5000, StringTable.mCmdGrp3D, "d_3d.svg", "", null, NoAppCommand);
        public static HelpInfo Help3dOperations_SwitchToNormal = new HelpInfo(Help3dOperations, 5100, StringTable.mCmd3DOpsNormal, "berg_3d.svg", StringTable.mCmd3DOpsNormalDetail, null, AsAppCommand);
        public static HelpInfo Help3dOperations_SwitchToSlope = new HelpInfo(Help3dOperations, 5200, StringTable.mCmd3DOpsSteigung, "angle.svg", StringTable.mCmd3DOpsSteigungDetail, null, AsAppCommand);
        public static HelpInfo Help3dOperations_SwitchToShadow = new HelpInfo(Help3dOperations, 5300, StringTable.mCmd3DOpsSchatten, "sun.svg", StringTable.mCmd3DOpsSchattenDetail, null, AsAppCommand);
        public static HelpInfo Help3dOperations_SwitchToPeakFinder = new HelpInfo(Help3dOperations, 5400, StringTable.mCmd3DOpsGipfel, "binoculars.svg", StringTable.mCmd3DOpsGipfelDetail, null, AsAppCommand);
        /// <summary>
        /// The two zoom entries get their names by appending a fixed suffix to the StringTable zoom
        /// text, and they share the same icon and detail.
        /// </summary>
        public static HelpInfo Help3dOperations_SwitchZoom1x = new HelpInfo(Help3dOperations, 5500, StringTable.mZoom + " Normal", "zoom.svg", StringTable.mZoom, null, AsAppCommand);
        public static HelpInfo Help3dOperations_SwitchZoom2x = new HelpInfo(Help3dOperations, 5600, StringTable.mZoom + " Detail", "zoom.svg", StringTable.mZoom, null, AsAppCommand);
        public static HelpInfo HelpVTMOperations = new HelpInfo(null, 6000, StringTable.mCmdGrpVTM, "d_3d.svg", "", null, NoAppCommand);
        public static HelpInfo HelpVTMOperations_SwitchToNormal = new HelpInfo(HelpVTMOperations, 6100, StringTable.mCmdVTMOpsNormal, "vec.svg", StringTable.mCmdVTMOpsNormalDetail, null, AsAppCommand);
        public static HelpInfo HelpVTMOperations_SwitchToHiking = new HelpInfo(HelpVTMOperations, 6200, StringTable.mCmdVTMOpsHiking, "vec.svg", StringTable.mCmdVTMOpsHikingDetail, null, AsAppCommand);
        public static HelpInfo HelpVTMOperations_SwitchToStreet = new HelpInfo(HelpVTMOperations, 6300, StringTable.mCmdVTMOpsStreet, "vec.svg", StringTable.mCmdVTMOpsStreetDetail, null, AsAppCommand);
        public static HelpInfo HelpVTMOperations_SwitchToOSMA = new HelpInfo(HelpVTMOperations, 6400, StringTable.mCmdVTMOpsOSMA, "vec.svg", StringTable.mCmdVTMOpsOSMADetail, null, AsAppCommand);
        public static HelpInfo HelpMapOperations = new HelpInfo(null, 7000, StringTable.mMapDlg_Title, "map.svg", "", null, NoAppCommand);
        public static HelpInfo HelpMapOperations_SwitchTo2d = new HelpInfo(HelpMapOperations, 7100, StringTable.mCmdMapOps2d, "d_2d.svg", StringTable.mCmdVTMOpsNormalDetail, null, AsAppCommand);
        public static HelpInfo HelpMapOperations_SwitchTo3d = new HelpInfo(HelpMapOperations, 7200, StringTable.mCmdMapOps3d, "d_3d.svg", StringTable.mCmdVTMOpsHikingDetail, null, AsAppCommand);
        public static HelpInfo HelpMapOperations_SwitchToVtm = new HelpInfo(HelpMapOperations, 7300, StringTable.mCmdMapOpsVtm, "vec.svg", StringTable.mCmdVTMOpsStreetDetail, null, AsAppCommand);
        public static HelpInfo HelpMapOperations_OpenMap1 = new HelpInfo(HelpMapOperations, 7400, StringTable.mCmdMapOpsMap1, "open_map1.svg", StringTable.mCmdMapOpsMap1, null, AsAppCommand);
        public static HelpInfo HelpMapOperations_OpenMap2 = new HelpInfo(HelpMapOperations, 7500, StringTable.mCmdMapOpsMap2, "open_map2.svg", StringTable.mCmdMapOpsMap1, null, AsAppCommand);
        public static HelpInfo HelpMapOperations_OpenMap3 = new HelpInfo(HelpMapOperations, 7600, StringTable.mCmdMapOpsMap3, "open_map3.svg", StringTable.mCmdMapOpsMap1, null, AsAppCommand);
        public static HelpInfo HelpStoreOperations = new HelpInfo(null, 8000, StringTable.mCmdKarteSpeichernTitle, "download.svg", "", null, NoAppCommand);
        public static HelpInfo HelpStoreOperations_StoreMapWeb = new HelpInfo(HelpStoreOperations, 8050, StringTable.mCmdKarteSpeichernGesamt, "map.svg", StringTable.mCmdKarteSpeichernWebDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpStoreOperations_StoreMapArea = new HelpInfo(HelpStoreOperations, 8200, StringTable.mCmdKarteSpeichern, "map.svg", StringTable.mCmdKarteSpeichernDetail, null, AsAppCommand).defaultWikiUrl(); 
        public static HelpInfo HelpStoreOperations_DeleteMapArea = new HelpInfo(HelpStoreOperations, 8300, StringTable.mCmdKarteLoeschenArea, "close_map.svg", StringTable.mCmdKarteLoeschenAreaDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpStoreOperations_StoreMapTrack = new HelpInfo(HelpStoreOperations, 8400, StringTable.mCmdKarteTrackSpeichern, "map.svg", StringTable.mCmdKarteTrackSpeichernDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpStoreOperations_StoreLocations = new HelpInfo(HelpStoreOperations, 8500, StringTable.mCmdOrtsdatenSpeichern, "wp.svg", StringTable.mCmdOrtsdatenSpeichernDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpStoreOperations_StoreIncompleteDownloads = new HelpInfo(HelpStoreOperations, 8600, StringTable.mIncompleteDownloadsTitle, "download.svg", StringTable.mIncompleteDownloadsDetail, null, AsAppCommand).defaultWikiUrl();
        /// <summary>
        /// This group's name is a literal and does not come from StringTable.
        /// </summary>
        public static HelpInfo HelpNmsOperations = new HelpInfo(null, 9000, "NMS", "nms_send.svg", "", null, NoAppCommand);
        public static HelpInfo HelpNmsOperations_Send = new HelpInfo(HelpNmsOperations, 9100, StringTable.mMapCanvas_SendCurLoc, "nms_send.svg", StringTable.mMapCanvas_SendCurLocDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpNmsOperations_Manage = new HelpInfo(HelpNmsOperations, 9200, StringTable.mCmdNavMsgs, "file.svg", StringTable.mCmdNavMsgsDetail, null, AsAppCommand).defaultWikiUrl();
        public static HelpInfo HelpNmsOperations_CreateSos = new HelpInfo(HelpNmsOperations, 9300, StringTable.mMapCanvas_NoDefHelpCall, "nms_sos.svg", StringTable.mMapCanvas_NoDefHelpCallDetail, null, AsAppCommand).defaultWikiUrl();

        /// <summary>
        /// Fixed sequence of six of the top-level entries, which does not follow id order: search
        /// (4000) comes first and the catch-all group (100) comes last. The navigation, 3D, VTM and
        /// map entries are not in it.
        /// </summary>
        public static HelpInfo[] GroupOrder = new HelpInfo[] { HelpSearch, HelpTrack, HelpPois, HelpStoreOperations, HelpNmsOperations, HelpDefaultGroup };

        /// <summary>
        /// Parent group, or null for a top-level entry. Read it through getParent to get the
        /// fallback to HelpDefaultGroup.
        /// </summary>
        public HelpInfo mParent;
        public int mId;
        public String mName;
        public String mIconName;
		public String mIconNameSelected;
        public String mInfo;
        /// <summary>
        /// Null unless it is passed in or set by defaultWikiUrl, which overwrites whatever the
        /// constructor stored.
        /// </summary>
        public String mInfoUrl;
        public bool mAsAppCommand;
        /// <summary>
        /// Number of clones made from this instance since the last cloneReset. clone adds it to mId
        /// to number each new variant.
        /// </summary>
        public int mCloneCount;

        /// <summary>
        /// Stores the arguments as given. mIconNameSelected stays null and mCloneCount stays 0
        /// until setIconNameSelected or clone is called.
        /// </summary>
        internal HelpInfo(HelpInfo parent, int id, String shortName, String iconName, String info,String infoUrl,bool asAppCommand)
        {
            mParent = parent;
            mId = id;
            mName = shortName;
            mIconName = iconName;
            mInfo = info;
            mInfoUrl = infoUrl;
            mAsAppCommand = asAppCommand;
        }

        /// <summary>
        /// Never returns null. A top-level entry, HelpDefaultGroup included, reports
        /// HelpDefaultGroup, so code that walks upward until it finds no parent would keep looping
        /// on the catch-all group.
        /// </summary>
        public virtual HelpInfo getParent()
        {
            if (mParent != null)
            {
                return mParent;
            }
            return HelpDefaultGroup;
        }

        /// <summary>
        /// Appends the topic unchanged to a fixed wiki base address and does no escaping, so
        /// callers pass it text that normalizeStringWiki has already reduced to ASCII letters,
        /// digits and underscores.
        /// </summary>
        public static String toWiki(String topic)
        {
            return "http://maps.example/wiki/index.php/" + topic;
        }

        /// <summary>
        /// Keeps the ASCII letters and digits, and collapses each run of any other characters,
        /// including spaces and non-ASCII letters, into one underscore. For example, "Open - track"
        /// gives "Open_track", " x." gives "_x_", and "" gives "". A null argument fails at
        /// str.Length.
        /// </summary>
        public static String normalizeStringWiki(String str)
        {
            java.lang.StringBuilder buf = new java.lang.StringBuilder();
            int l = str.Length;
            // True while the last character written was an underscore, so a run of separators
            // produces only one.
            bool ls = false;
            for (int i = 0; i < l; i++)
            {
                char c = str[i];
                if (('A' <= c && c <= 'Z') ||
                    ('a' <= c && c <= 'z') ||
                    ('0' <= c && c <= '9'))
                {
                    buf.append(c);
                    ls = false;
                }
                else
                {
                    // Only the first character of a run adds an underscore; the next letter or
                    // digit clears the flag again.
                    if (ls == false)
                    {
                        buf.append("_");
                        ls = true;
                    }
                }
            }
            return buf.ToString();
        }

        /// <summary>
        /// Builds the URL from the current mName with a "Menu_" prefix. A name of "Open track"
        /// gives toWiki("Menu_Open_track"). It returns this so that it can be chained onto the
        /// constructor in the field table.
        /// </summary>
        public virtual HelpInfo defaultWikiUrl()
        {
            mInfoUrl = toWiki("Menu_" + normalizeStringWiki(mName));
            return this;
        }

        public virtual int getId()
        {
            return mId;
        }

        public virtual String getName()
        {
            return mName;
        }

        public virtual String getIconName()
        {
            return mIconName;
        }

        public virtual String getInfo()
        {
            return mInfo;
        }

        public virtual String getInfoUrl()
        {
            return mInfoUrl;
        }


        public virtual bool asAppCommand()
        {
            return mAsAppCommand;
        }

		/// <summary>
		/// Fluent setter; there is no constructor argument for this value, so the alternate icon is
		/// set only through this call and is null otherwise.
		/// </summary>
		public virtual HelpInfo setIconNameSelected(String name)
		{
			mIconNameSelected = name;
			return this;
		}

		public virtual String getIconNameSelected()
		{
			return mIconNameSelected;
		}

        /// <summary>
        /// Each call raises this entry's counter and gives the copy mId plus the counter. For an
        /// entry with id 2100, the first clone gets 2101 and the second gets 2102. The copy keeps
        /// the parent, icon and info URL of this entry, but takes the given name and detail. The
        /// counter is kept on the shared static entry, so clones made by different callers advance
        /// the same sequence.
        /// </summary>
        public virtual HelpInfo clone(String name, String description)
        {
            
            mCloneCount++;
            
            return new HelpInfo(mParent, mId+mCloneCount, name, mIconName, description, mInfoUrl, AsAppCommand);

        }

        /// <summary>
        /// After a reset the next clone numbers from mId + 1 again, so it can repeat ids that
        /// earlier clones have already received.
        /// </summary>
        public virtual void cloneReset()
        {
            mCloneCount = 0;
        }

        /// <summary>
        /// Creates a MIDP Command of type ITEM, labelled with the entry's name and given the
        /// caller's priority. The id and the icon are not carried into it.
        /// </summary>
        public virtual Command toCommand(int priority)
        {
            return new Command(getName(), Command.ITEM, priority);
        }
		
	}
}
