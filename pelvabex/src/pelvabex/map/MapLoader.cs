/*
 * Collects and downloads the map tile images that lie along a track, and provides helpers for
 * reading the list of online maps. A MapLoader runs as a UITask. create starts the progress
 * animation. init walks each map reference of the atlas from a start index, turns track and
 * waypoint positions into tile columns and rows, and gathers local image paths with their remote
 * URLs in one Hashtable before downloading each missing file. show logs any error and stops the
 * animation. downloadTrackTiledsAsync is the entry point: it checks preconditions and posts a
 * delayed prompt. The static helpers read map entries from the loader properties, fetch atlas
 * descriptors, find directories of other resolutions and check licences before preloading.
 */
using System;
using shared.valderen.util;
using pelvabex.map.descriptor;
using pelvabex.map;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.apps.common;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.track;
using shared.valderen.location;
using shared.valderen.license;
using javax.microedition.io;
using javax.microedition.io.file;
using javax.microedition.lcdui;
using java.util;
using pelvabex.license;
using java.io;
using pelvabex.location;
using pelvabex.io;

namespace pelvabex.map
{
    /// <summary>
    /// Holds state shared by getTrackTiles, addNextPos and addFile: the current descriptor, its
    /// detail, the directory of its images and the last added tile. These methods therefore depend
    /// on being called in sequence on the same instance.
    /// </summary>
    public class MapLoader : UITask
    {
        /// <summary>
        /// Static value set to 0 when a download prompt is posted, and to the track's hash code
        /// when no prompt is posted or the user declines.
        /// </summary>
        public static int mPreTrack;
        public MapAtlas mAtlas;
        public Track mTrack;
        public MapDescriptor mMap;
        public MapDescriptor.Details mDetail;
        public string mCurMapPath;
        public ThreadLight mAktion;
        /// <summary>
        /// Set while a DownloadPromptRunnable is queued; downloadTrackTiledsAsync posts no second
        /// prompt until run clears it.
        /// </summary>
        public static bool mAskingForDownloadAllPosted;
        /// <summary>
        /// Column and row of the last tile that addFile put in the table. addFile skips a repeat of
        /// that pair, and addNextPos compares against it. Both start at 0 and carry over between
        /// maps and calls.
        /// </summary>
        public int pcol, prow;
        /// <summary>
        /// Bit flags for getMapNames: 1 selects normal maps, 2 height maps, and 3 both.
        /// </summary>
        public const int FLAG_MAPS = 1;
        public const int FLAG_HEIGHT_MAPS = 2;
        public const int FLAG_ALL_MAPS = FLAG_MAPS + FLAG_HEIGHT_MAPS;//3

        /// <summary>
        /// One entry of the online map list read from the properties, with the reference sections
        /// that describe its covered area.
        /// </summary>
        public class MapEntry : java.lang.ObjectJava
        {
            public string mName;
            public string mFile;
            public bool mHeightMap;
            public int mVersion;
            public ReferenceSection[] mReferenceSections;

            /// <summary>
            /// The first part of str, split at ';', becomes the name and the second becomes the
            /// file. refSections is null when no section keys were found.
            /// </summary>
            public MapEntry(string str, ReferenceSection[] refSections, int version)
            {
                string[] tmp = StringHelper.split(str, ';', 2);
                mName = tmp[0];
                mFile = tmp[1];
                mReferenceSections = refSections;
                mVersion = version;
            }

            /// <summary>
            /// Returns true for the first reference section where both tl and br report contains
            /// against the world coordinates of reference points 0 and 2. A null section array
            /// means no match.
            /// </summary>
            public virtual bool containsPoints(Coordinate tl, Coordinate br)
            {
                if (mReferenceSections == null) return false;
                for (int i = 0; i < mReferenceSections.Length; i++)
                {
                    ReferenceSection rs = mReferenceSections[i];
                    if ((tl.contains(rs.mRefPoints[0].mWorldCoordinate, rs.mRefPoints[2].mWorldCoordinate)) && (br.contains(rs.mRefPoints[0].mWorldCoordinate, rs.mRefPoints[2].mWorldCoordinate)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public MapLoader(MapAtlas atlas, Track track)
        {
            this.mAtlas = atlas;
            this.mTrack = track;
        }

        public MapLoader(MapAtlas atlas, Track track, ThreadLight commandAktion)
        {
            this.mAtlas = atlas;
            this.mTrack = track;
            mAktion = commandAktion;
        }
        
        /// <summary> Display the Progress dialog </summary>
        public override void create()
        {               
            GuiMaster.startProgressAnimation(true);
        }

        /// <summary> Do the IO Operation </summary>
        public override void init()
        {
            // Tiles are gathered only when both track and atlas are set, starting at the first map
            // reference, index 0.
            if (mTrack != null && mAtlas != null) downloadTiles(0);
            if (mAktion != null)
            {
                // The command runs on this task after the tiles and is then cleared, so it runs at
                // most once per instance.
                mAktion.run();
                mAktion = null;
            }
        }

        /// <summary> Remove the progress dialog and display error information (if an error occurred).
        ///  </summary>
        public override void show()
        {
            if (mErr != null) Log.logError(StringTable.mError_0161, mErr, false);
            GuiMaster.startProgressAnimation(false);
        }

        /// <summary>
        /// Downloads the atlas index and map descriptors for the entry's file before looking the
        /// atlas up by name. If the lookup with false finds nothing, it is repeated with true.
        /// Exceptions from the download pass to the caller.
        /// </summary>
        public static MapAtlas getAtlasNet(MapEntry mapname_and_file)
        {
            requestDownloadMapDescriptor(mapname_and_file.mFile);
            MapAtlas atlas = MapAtlas.findAtlasByName(mapname_and_file.mName, false);
            if (atlas != null) return atlas;

            return MapAtlas.findAtlasByName(mapname_and_file.mName, true);
        }

        /// <summary>
        /// Returns the number of tiles processed before a cancellation. Tiles of every map
        /// reference from zoom_start_idx on go into one table keyed by local path, so a path shared
        /// between references is downloaded once.
        /// </summary>
        public virtual int downloadTiles(int zoom_start_idx)
        {
            MapReference[] maps = mAtlas.getMapReferences();
            string atlas_name = mAtlas.getName();
            int cur = 0, max = maps.Length;
            
            Hashtable files = new Hashtable();
            for (int i = zoom_start_idx; i < max; i++)
            {
                files = getTrackTiles(maps[i].getMap(), files);
            }
            // max is reused: it bounded the reference loop above and now holds the tile count
            // shown in the progress text.
            max = files.size();
            
            Enumeration<object> keys = files.keys();
            while (keys.hasMoreElements())
            {
                String key = (String)keys.nextElement();
                String val = (String)files.get(key);
                
                try
                {
                    // A false result means the progress dialog was canceled; the loop stops
                    // without counting that tile.
                    if (!downloadTiled(key, val, cur, max))
                    {
                        break; // chanceled
                    }
                }
                catch (HttpException) { /* ignore */ }
                // An HttpException is swallowed and the tile still counts as processed, so one
                // failed tile does not stop the rest.
                cur++;
            }
            return cur;
        }

        public static bool hasMapProperties()
        {
            return NetContentLoader.getInstance().hasLocalProperties();
        }

        /// <summary>
        /// Returns true only when a prompt was posted; each failed precondition shows an info box
        /// and returns false. A prompt is posted only if none is pending and checkHasDownload finds
        /// a missing tile for the atlas' first descriptor. GuiMaster runs the prompt after delay.
        /// Otherwise the track's hash code is stored in mPreTrack.
        /// </summary>
        public static bool downloadTrackTiledsAsync(MapAtlas atlas, int idx, Track track, bool askForDownload, int delay)
        {
            if (!Application.hasNet())
            {
                AlertBox.showInfo2(StringTable.mInformation, StringTable.mMapDownlErrNoNetwork, false);
                return false;
            }
            if (atlas == null || track == null || track.getPointCount() <= 1)
            {
                AlertBox.showInfo2(StringTable.mInformation, StringTable.mMapDownlNoTrack, false);
                return false;
            }
            if (!atlas.isNetMap())
            {
                AlertBox.showInfo2(StringTable.mInformation, StringTable.mMapDownlErrNoNetworkMap, false);
                return false;
            }
            if (!mAskingForDownloadAllPosted && checkHasDownload(track, atlas.getMapDescriptor(0)))
            {
                mPreTrack = 0; // make sure we start and msg loop
                mAskingForDownloadAllPosted = true;
                GuiMaster.callSeriallyDelayed(new DownloadPromptRunnable(atlas, track, askForDownload), delay);
                return true;
            }
            mPreTrack = track.hashCode();
            return false;
        }

        /// <summary>
        /// Updates the progress dialog, then returns true for an existing file without checking
        /// cancellation, false if the user canceled, and true after requesting the download.
        /// </summary>
        public static bool downloadTiled(string name, string rname, int tilenr, int maxtilenr)
        {
            // Fortschrittsanzeige
            float prozent = (float)tilenr / maxtilenr * 100.0f;
            // Truncates to two decimals. Example: tile 1 of 3 gives 33.333…, times 100 truncated
            // to 3333, divided back to 33.33 in the text and 33 for the bar.
            prozent = ((int)(prozent * 100)) / 100.0F;
            GuiMaster.setProgressDlgText(tilenr + " " + StringTable.mOf + " " + maxtilenr + " (" + prozent + "%)");
            GuiMaster.setProgressDlgPercent((int)prozent);

            if (FileIo.exists(name)) return true;    // File exists (not optimal, multiple calls)
            if (GuiMaster.isProgressAnimationCanceled()) return false;

            NetContentLoader.getInstance().downloadFileMarker(name, rname, -1, null);
            return true;    // file has been downloaded
        }

        /// <summary>
        /// Adds the tiles along mTrack on map md to files and returns the table, creating one if
        /// files is null. It also sets mMap, mDetail and mCurMapPath, which addFile and addNextPos
        /// read, so it runs before them for each map.
        /// </summary>
        public virtual Hashtable getTrackTiles(MapDescriptor md, Hashtable files)
        {
            mMap = md;
            if (files == null) files = new Hashtable();
            mDetail = md.getDetail();
            int tw = mDetail.mTiledWidth;
            int th = mDetail.mTiledHeight;
            mCurMapPath = StringHelper.ensureSlashAtTheEnd(FileIo.getDirectoryFromPath(md.getFilePath()));
            VectorNS<TrackPoint> points1 = mTrack.getTrackPoints();
            int count = points1.size();
            int[] coords = new int[2];
            Object[] o = points1.getAllElements();
            // Track points are used only when there are at least two. The first point gets a
            // buffered ring of tiles, and each later point is joined to its predecessor through
            // addNextPos.
            if (count > 1)
            {
                TrackPoint tp = (TrackPoint)o[0];
                md.toXyPoint(tp, coords);
                addFileWithBuffer(coords[0], coords[1], tw, th, tw / 2, files);
                for (int c = 1; c < count; c++)
                {
                    tp = (TrackPoint)o[c];
                    // coords still holds the previous point's pixel position here, so x1 and y1
                    // are read before toXyPoint overwrites it with the current point.
                    int x1 = coords[0];
                    int y1 = coords[1];
                    md.toXyPoint(tp, coords);
                    int x2 = coords[0];
                    int y2 = coords[1];
                    addNextPos(x1, y1, x2, y2, files);
                }
            }
            // now add the waypoints, too. 
            points1 = mTrack.getWayPoints();
            count = points1.size();
            if (count > 0)
            {
                for (int c = 0; c < count; c++)
                {
                    TrackPoint tp = points1.elementAt(c);
                    md.toXyPoint(tp, coords);
                    // Waypoints add only the tile that contains them, with no surrounding buffer.
                    // They are processed even when the track has fewer than two points.
                    addFile(coords[0] / tw, coords[1] / th, files);
                }
            }
            return files;
        }

        /// <summary>
        /// Adds tiles for the segment from (x1,y1) to (x2,y2) in pixel coordinates, but only when
        /// the end point falls in a tile other than the last one added (fields pcol, prow). The end
        /// point is then buffered. Segments whose squared length exceeds 1000, about 32 pixels, are
        /// also sampled along the line.
        /// </summary>
        public virtual void addNextPos(int x1, int y1, int x2, int y2, Hashtable files)
        {
            float dx = x1 - x2;
            float dy = y1 - y2;
            int width = mDetail.mTiledWidth;
            int height = mDetail.mTiledHeight;
            // dist2 and dist4 start as the squared x and y differences; below they are reused as
            // the start point of the line walk.
            int dist2 = (int)(dx * dx);
            int dist4 = (int)(dy * dy);
            int pcol = x2 / width;
            int prow = y2 / height;
            int buf = (width / 2);
            if (pcol != this.pcol || prow != this.prow)
            {
                addFileWithBuffer(x2, y2, width, height, buf, files);
                if (dist2 + dist4 > 1000)
                {
                    // The longer axis is stepped, and cutAngle is the change on the other axis per
                    // step. The slope is the same whichever end starts, since both differences use
                    // x1 - x2 and y1 - y2.
                    bool stepsHorizontal = dist2 > dist4;
                    float cutAngle = stepsHorizontal ? dy / dx : dx / dy;
                    if (dx < 0) dx *= -1;
                    if (dy < 0) dy *= -1;

                    // Example with tile width 256, so buf 128: from (0,0) to (600,300), dx is 600
                    // after abs and the slope 0.5. c takes 0, 129, 258, 387 and 516, because each
                    // pass adds buf plus the loop's 1, and each of these points is buffered.
                    if (stepsHorizontal)
                    {
                        // The walk starts at the endpoint with the smaller x, so c only grows.
                        if (x1 > x2) { dist2 = x2; dist4 = y2; }
                        else
                        {
                            dist2 = x1; dist4 = y1;
                        }
                        for (int c = 0; c < dx; c++)
                        {
                            int _x = c + dist2;
                            int _y = (int)(c * cutAngle + dist4);
                            addFileWithBuffer(_x, _y, width, height, buf, files);
                            c += buf;
                        }
                    }
                    else
                    {
                        // The same rule applies on the y axis: the walk starts at the endpoint
                        // with the smaller y.
                        if (y1 > y2) { dist2 = x2; dist4 = y2; }
                        else
                        {
                            dist2 = x1; dist4 = y1;
                        }
                        for (int c = 0; c < dy; c++)
                        {
                            int _x = (int)(c * cutAngle + dist2);
                            int _y = c + dist4;
                            addFileWithBuffer(_x, _y, width, height, buf, files);
                            c += buf;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the tile under (cx, ry) and the tiles under eight neighbours at offsets buf and
        /// 2*buf in x, y and both, 17 addFile calls in all. With w 256, buf 128 and cx 300: 172,
        /// 300 and 428 fall in column 1, 556 in column 2 and 44 in column 0, so about one tile on
        /// each side is covered.
        /// </summary>
        public virtual void addFileWithBuffer(int cx, int ry, int w, int h, int buf, Hashtable files)
        {
            addFile(cx / w, ry / h, files);
            for (int i = 1; i <= 2; i++)
            {
                int buf2 = buf * i;
                addFile((cx + buf2) / w, (ry + buf2) / h, files);
                addFile((cx + buf2) / w, (ry - buf2) / h, files);
                addFile((cx - buf2) / w, (ry + buf2) / h, files);
                addFile((cx - buf2) / w, (ry - buf2) / h, files);
                addFile((cx) / w, (ry + buf2) / h, files);
                addFile((cx + buf2) / w, (ry) / h, files);
                addFile((cx - buf2) / w, (ry) / h, files);
                addFile((cx) / w, (ry - buf2) / h, files);
            }
        }

        /// <summary>
        /// Stores the local image name of tile (col, row) with its remote URL, or an empty string
        /// if there is none. The pair is skipped when it equals the last added one or is negative.
        /// pcol and prow change only when a new name enters the table. Integer division truncates
        /// toward zero, so pixel values just below 0 but above -w still give column 0.
        /// </summary>
        public virtual void addFile(int col, int row, Hashtable files)
        {
            if (col != pcol || row != prow)
            {
                if (col >= 0 && row >= 0)
                {
                    String namet = mDetail.getImageName(mCurMapPath,col, row);
                    String rname = mDetail.getImageRemoteUrl(col, row);
                    if (rname == null) rname = "";
                    
                    if (!files.containsKey(namet))
                    {
                        files.put(namet, rname);
                        pcol = col;
                        prow = row;
                    }
                }
            }
        }

        /// <summary> Checks if the specifed Coordinate pair is contained in the the image
        /// 	
        /// </summary>
        public static bool contains(int xStart, int xEnd, int yStart, int yEnd, int x, int y)
        {
            // Both bounds are inclusive on each axis.
            return xStart <= x && xEnd >= x && yStart <= y && yEnd >= y;
        }

        /// <summary>
        /// Searches only normal maps, in property order, and returns the first whose sections cover
        /// both corners. Returns null when there is no list or no match.
        /// </summary>
        public static MapEntry findMap(Coordinate tl, Coordinate br)
        {
            MapEntry[] mapNames = getMapNames(FLAG_MAPS);
            if (mapNames == null) return null;

            for (int m = 0; m < mapNames.Length; m++)
            {
                if (mapNames[m].containsPoints(tl, br))
                {
                    return mapNames[m];
                }
            }

            return null;
        }

        /// <summary>
        /// Reads entries numbered 0 to 99, stopping at the first missing name key; height maps use
        /// keys with the height_ prefix. For each entry, up to 20 reference sections are read,
        /// stopping at the first empty string.
        /// </summary>
        public static void getMapNamesInt(MyHashtable props, bool height_map, Vector<Object> ret_mapEntries)
        {
            string key_prefix = height_map ? "height_" : "";
            int sec_max = 20;
            ReferenceSection[] refSections = new ReferenceSection[sec_max];
            for (Int32 c = 0; c < 100; c++)
            {
                string namekey = key_prefix + "map_name" + c;
                String name = (String)props.get(namekey);
                if (name == null) break;
                int version = props.getInt(key_prefix + "map_version" + c);
                int r = 0;
                for (; r < sec_max; r++)
                {
                    String str = key_prefix + "map_refsection" + c + "_" + r;
                    String tmp = props.getString(str);
                    if (tmp.Length == 0) break;
                    refSections[r] = new ReferenceSection(tmp);
                }
                // The section buffer is reused for the next entry, so the first r sections are
                // copied into an array of their own. With no sections the entry gets null.
                ReferenceSection[] trimRefSections = null;
                if (r > 0)
                {
                    trimRefSections = new ReferenceSection[r];
                    SystemJava.arraycopy(refSections, 0, trimRefSections, 0, trimRefSections.Length);
                }
                MapEntry entry = new MapEntry(name, trimRefSections, version);
                entry.mHeightMap = height_map;
                ret_mapEntries.addElement(entry);
            }
        }

        /// <summary>
        /// Reads the properties without downloading them and throws if they are absent. Normal maps
        /// come before height maps in the result. An empty result is returned as null, not as an
        /// empty array.
        /// </summary>
        public static MapEntry[] getMapNames(int flags)
        {
            MyHashtable props = NetContentLoader.getInstance().getProperties(NetContentLoader.DontDownloadIfNotExists);
            if (props == null) throw new Exception("Einstellungen konnten nicht geladen werden (getMapNames)!");
            Vector<Object> map_entries = new Vector<Object>();
            if ((flags & FLAG_MAPS) != 0) getMapNamesInt(props, false, map_entries);
            if ((flags & FLAG_HEIGHT_MAPS) != 0) getMapNamesInt(props, true, map_entries);
            int count = map_entries.size();
            if (count > 0)
            {
                MapEntry[] ret = new MapEntry[map_entries.size()];
                for (int c = 0; c < count; c++)
                {
                    ret[c] = (MapEntry)map_entries.elementAt(c);
                }
                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Force-downloads atlas.mf under the local map path for map_name and reads it as
        /// properties. It then downloads map.mf for each listed mapName0, mapName1, … until a name
        /// is missing or 100 are done. On any exception the index file is deleted and the exception
        /// rethrown, so a failed run leaves no atlas.mf behind.
        /// </summary>
        public static void requestDownloadMapDescriptor(string map_name)
        {
            String pathMap = getLocalMapPath() + "/" + map_name;
            String pathIdx = pathMap + "/atlas.mf";

            NetContentLoader loader = NetContentLoader.getInstance();
            try
            {
                byte[] tmp = loader.downloadFileForceDownload(pathIdx);
                if (tmp != null)
                {
                    MyHashtable props = new MyHashtable();
                    props.load(new ByteArrayInputStream(tmp));
                    int c = 0;
                    for (; c < 100; c++)
                    {
                        String name = (String)props.get("mapName" + c);
                        if (name == null) break; // all done
                        String pathAtlasFileMap = pathMap + "/" + name + "/map.mf";
                        loader.downloadFile(pathAtlasFileMap);
                    }
                }
            }
            catch (Exception err)
            {
                try { FileIo.delete(pathIdx); }
                catch (Exception) { }
                throw err;
            }
        }

        /// <summary>
        /// Returns true as soon as a sampled track point lies in a tile whose image file does not
        /// exist. Otherwise, including when count is below 2 or an exception escapes the outer
        /// block, it shows the already-loaded info and returns false. Errors from one tile's
        /// existence check are only logged.
        /// </summary>
        public static bool checkHasDownload(Track track, MapDescriptor md)
        {
            try
            {
                MapDescriptor.Details detail = md.getDetail();
                VectorNS<TrackPoint> points1 = track.getTrackPoints();
                Object[] pts1 = points1.getAllElements();
                int count = points1.size();
                // never computer more than 10 points per track. typical track length is below that
                int step = count / 10;
                // With 100 points, step is 10 and indices 0, 10, …, 90 are checked. With fewer
                // than 10 points, step is 0 and is set to 1, so every point is checked.
                if (step == 0) step = 1;
                if (count > 1 && md != null)
                {
                    int[] coords = new int[2];
                    // Because these start at 0, 0, a first sample in column 0, row 0 counts as
                    // already seen and is not checked.
                    int prev_col = 0, prev_row = 0;
                    for (int c = 0; c < count; c += step)
                    {
                        TrackPoint tp = (TrackPoint)pts1[c];
                        coords = md.toXyPoint(tp, coords);
                        int col = coords[0] / detail.mTiledWidth;
                        int row = coords[1] / detail.mTiledHeight;
                        if (col != prev_col || row != prev_row)
                        {
                            prev_col = col;
                            prev_row = row;
                            try
                            {
                                if (!FileIo.exists(detail.getImageName(md.getMapPath(MapDescriptorBase.IncludePkFileInPath), col, row))) return true;
                            }
                            catch (Exception ex)
                            {
                                Log.logErrorNoUi("checkHasDownload: " + ex.getMessage(), ex);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
            AlertBox.showInfo2(StringTable.mInformation, StringTable.mTrackDlg_AlreadyLoaded);
            return false;
        }

        /// <summary>
        /// Joins base path, resolution and maps with '/', or returns null when no resolution is
        /// set.
        /// </summary>
        public static String getLocalMapPath()
        {
            String loc_path = NetContentLoader.getInstance().getLocalBasePath();
            String map_sizepath = NetContentLoader.getMapResolution();
            if (map_sizepath == null) return null;
            return loc_path + "/" + map_sizepath + "/maps";
        }

        /// <summary>
        /// Lists entries of the local base path and keeps directories whose path does not contain
        /// the current resolution string. The result has one slot per listed entry, with null in
        /// slots that did not qualify. It is null when none qualified, no resolution is set or
        /// listing fails.
        /// </summary>
        public static String[] getUnusedMapsPath()
        {
            try
            {
                String loc_path = NetContentLoader.getInstance().getLocalBasePath();
                String map_sizepath = NetContentLoader.getMapResolution();
                if (map_sizepath != null)
                {
                    VectorNS<String> list = new VectorNS<String>();
                    FileIo.dir2Vector(loc_path, list, "*");
                    Object[] objs = list.getAllElements();
                    FileConnection fc = null;
                    String[] retList = new String[list.size()];
                    bool foundValues = false;
                    for (int c = 0; c < list.size(); c++)
                    {
                        if (objs[c] != null)
                        {
                            String path = objs[c].ToString();
                            try
                            {
                                fc = (FileConnection)Connector.open(path);
                                if (fc.exists() && fc.isDirectory() && path.IndexOf(map_sizepath) == -1)
                                {
                                    retList[c] = path;
                                    foundValues = true;
                                }
                            }
                            catch (Exception) { }
                            finally
                            {
                                // Each connection is closed and reset to null, so the next pass
                                // never closes it a second time.
                                if (fc != null) { fc.close(); fc = null; }
                            }
                        }
                    }
                    if (foundValues) return retList;
                }
            }
            catch (Exception) { }
            return null;
        }
        
        /// <summary>
        /// Passes the array, null slots included, straight to FileIo.delete; any exception is
        /// swallowed.
        /// </summary>
        public static void deleteUnusedMaps()
        {
            try
            {
                String[] list = getUnusedMapsPath();
                if (list != null)
                {
                    FileIo.delete(list, null);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Calls the listener's commandAction with YES and a null displayable, so no ticker is set
        /// and the map list task starts at once.
        /// </summary>
        public static void loadNetMaps(Displayable disp, RunnableWithParams callbackWithLoadedMaps)
        {
            CommandListener l = new LoadNetMapsListener(callbackWithLoadedMaps);
            l.commandAction(AlertBox.YES, null);
        }

        /// <summary>
        /// Looks up licences for the content id of the atlas' first descriptor and, if any exist,
        /// the status of the first one. cis stays null when nothing is found or the lookup throws,
        /// and that value goes to the license manager's context check.
        /// </summary>
        public static bool hasApemapProFeatures(MapAtlas atlas)
        {
            ContentIdAndStatus cis = null;
            try
            {
                ILicense[] lic = LicenseManager.me().findLicenseMulti(atlas.getMapDescriptor(0).getContentId().mContentId);
                if (lic != null && lic.Length > 0)
                {
                    cis = LicenseManager.me().findContentIdAndStatusByContentId(lic[0].getContentId());
                }
            }
            catch (Exception err)
            {
                Log.logErrorNoUi("findLicenseMulti failed", err);
            }
            return LicenseManager.me().hasApemapProInContext(cis);
        }

        public const string STR_MAP_OSM = "OpenStreetMap";
        public const string STR_MAP_OCM = "OpenCycleMap";

        /// <summary>
        /// Returns true only for a MapAtlas that passes every check: the name tests, not a 3D map,
        /// and, when needsProLicense is set for a net map, an existing licence. Each failing branch
        /// shows its own message or licence request and leaves the result false. A null or
        /// non-atlas map returns false without a message.
        /// </summary>
        public static bool checkForDownload(MapDescriptorBase map, bool needsProLicense)
        {
            bool netMapAvail = false;

            if (map != null && map is MapAtlas)
            {
                MapAtlas maps = (MapAtlas)map;
                String s = maps.getName();
                bool isOsmAtlas = STR_MAP_OSM.Equals(s) || STR_MAP_OCM.Equals(s);
                bool netMap = maps.isNetMap();
                if (s != null && s.Contains("Google"))
                {
                    AlertBox.showInfo2(StringTable.mInformation, StringTable.mGoogleMapsNoPreload);
                }
                else
                    if ("Deutschland".Equals(s) && netMap)
                    {
                        // top50 map
                        AlertBox.showInfo2(StringTable.mInformation, StringTable.mTop50MapsNoPreload);
                    }
                    else
                        if (maps.is3dMap())
                        {
                            AlertBox.showInfoExit(StringTable.mInformation, StringTable.mFunctionNotAvailableForMap);
                        }
                        // do NOT show permissions warning for free types, i.e. OSM.
                        else if (needsProLicense && netMap && !hasApemapProFeatures(maps))
                        {
                            // The licence request is shown in place of the preload, and the method
                            // still returns false.
                            LicenseManager.me().requestLicenseForContentUiYesNo(StringTable.mPermissionsInfo, ILicenseManagerImpl.ContentIdApemap);
                        }
                        else
                        {
                            netMapAvail = true;
                        }
            }
            return netMapAvail;
        }

        public class DownloadPromptRunnable : java.lang.Runnable
        {
            private MapAtlas atlas;
            private Track track;
            private bool askForDownload;

            public DownloadPromptRunnable(MapAtlas atlas, Track track, bool askForDownload)
            {
                this.atlas = atlas;
                this.track = track;
                this.askForDownload = askForDownload;
            }

            /// <summary>
            /// Shows the yes/no dialog when askForDownload is set, and otherwise starts the
            /// MapLoader directly. The pending flag is cleared once the dialog is shown, before the
            /// user answers, so a later call may post again.
            /// </summary>
            public virtual void run()
            {
                if (askForDownload)
                {
                    AlertBox.showYesNo(StringTable.mCmdLoadMaps, StringTable.mZoomLoad_InfoText, new DownloadConfirmListener(atlas, track));
                }
                else
                {
                    Executor.exec(new MapLoader(atlas, track), ExecutorId.MAP_LOADER_TASK_ID);
                }
                mAskingForDownloadAllPosted = false;
            }

            public class DownloadConfirmListener : CommandListener
            {
                private MapAtlas atlas;
                private Track track;

                public DownloadConfirmListener(MapAtlas atlas, Track track)
                {
                    this.atlas = atlas;
                    this.track = track;
                }

                /// <summary>
                /// YES starts a MapLoader for the stored atlas and track; any other command stores
                /// the track's hash code in mPreTrack.
                /// </summary>
                public virtual void commandAction(Command c, Displayable d)
                {
                    if (c == AlertBox.YES)
                    {
                        Executor.exec(new MapLoader(atlas, track), ExecutorId.MAP_LOADER_TASK_ID);
                    }
                    else
                    {
                        mPreTrack = track.hashCode();
                    }
                }
            }
        }

        public class LoadNetMapsListener : CommandListener
        {
            private RunnableWithParams callbackWithLoadedMaps;

            public LoadNetMapsListener(RunnableWithParams callbackWithLoadedMaps)
            {
                this.callbackWithLoadedMaps = callbackWithLoadedMaps;
            }

            /// <summary>
            /// YES shows a ticker on d if d is present and starts LoadNetMapsTask. Any other
            /// command returns the display to the layer canvas.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d)
            {
                if (c == AlertBox.YES)
                {
                    javax.microedition.lcdui.Ticker T = new javax.microedition.lcdui.Ticker(StringTable.mLoadOnlineMaps + "...");
                    if (d != null) d.setTicker(T);
                    Executor.exec(new LoadNetMapsTask(d, callbackWithLoadedMaps), ExecutorId.MAP_LOADER_TASK_ID);
                }
                else
                {
                    GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
                }
            }

            public class LoadNetMapsTask : UITask
            {
                private Displayable d;
                private RunnableWithParams callbackWithLoadedMaps;
                public MapDescriptorBase[] maps;

                public LoadNetMapsTask(Displayable d, RunnableWithParams callbackWithLoadedMaps)
                {
                    this.d = d;
                    this.callbackWithLoadedMaps = callbackWithLoadedMaps;
                    maps = null;
                }

                /// <summary>
                /// Passes option to the UITask base constructor; otherwise it matches the
                /// two-argument form.
                /// </summary>
                public LoadNetMapsTask(bool option, Displayable d, RunnableWithParams callbackWithLoadedMaps)
                    : base(option)
                {
                    this.d = d;
                    this.callbackWithLoadedMaps = callbackWithLoadedMaps;
                    maps = null;
                }

                /// <summary>
                /// Loads the map list and collects descriptor problems in errors. Any text there
                /// becomes mErr, while the loaded maps stay in maps.
                /// </summary>
                public override void init()
                {
                    java.lang.StringBuffer errors = new java.lang.StringBuffer();
                    maps = MapAtlas.getMaps(39, errors);
                    if (errors.Length() > 0)
                    {
                        mErr = new Exception(StringTable.mMapInvalidDescriptors + " " + errors.ToString());
                    }
                }

                /// <summary>
                /// Clears the ticker and calls the callback with the maps only when there was no
                /// error and at least one map. With an error it logs mErr and does not call the
                /// callback.
                /// </summary>
                public override void show()
                {
                    if (d != null) d.setTicker(null);
                    if (mErr == null)
                    {
                        if (maps != null && maps.Length != 0 && callbackWithLoadedMaps != null)
                        {
                            callbackWithLoadedMaps.run(maps);
                        }
                    }
                    else
                    {
                        Log.logError("Verbindungsfehler", mErr);
                    }
                }
            }
        }
    }
}
