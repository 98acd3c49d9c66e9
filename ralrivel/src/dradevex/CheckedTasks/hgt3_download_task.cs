/*
 * Turns a map's bounding box into a list of one-degree SRTM3 elevation tile names and queues each
 * tile for download as a zip, unpacked into the working hgt3 folder. The constructor calls
 * getHgt3Files, which floors the box corners and builds the tile grid through createHgt3FileNames.
 * If the box is too large, getHgt3Files falls back to a block around the current position. Each
 * tile name is then looked up in Hgt3FileIndex, a shared index loaded once from the install
 * directory that maps zip names to server subfolders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace dradevex.CheckedTasks {
    public class Hgt3DownloadTask : DownloadTask  {

        public Hgt3DownloadTask(Form progress_form,
            Coordinate currentPosition,
            Coordinate tl, Coordinate br, string msg) : base(progress_form, "hgt3download", true, msg, (a) => { }, null) {


            // reduced reports whether the tile list was replaced by the block around
            // currentPosition; the notice is then put in front of the caller's message, which is
            // kept.
            bool reduced;
            var hgt3_files = getHgt3Files(currentPosition, tl, br, out reduced);
            if (reduced) {
                this.Message = "HINWEIS: Die Karte ist zu groß um alle Höhendaten zu laden.\n" +
                    "Daten werden rund um die aktuelle Position geladen (ca.1000x1000km).\n\n" + msg;
            }

            var hgt3_folder = Path.Combine(ApemapDirectories.Pc.Working.Dir, "hgt3");
            if (!Directory.Exists(hgt3_folder)) {
                Directory.CreateDirectory(hgt3_folder);
            }

            // A tile with no folder in the index has no server entry, so it is dropped rather than
            // queued with a bad URL.
            // The server comes from the settings ([server] srtm3), the vendor's host otherwise.
            string srtm3Url = Properties.inst().getString("server", "srtm3");
            // An empty setting selects the built-in default. The server is joined to the index
            // folder by plain concatenation, so a configured server needs its own trailing slash,
            // as the default has.
            if (srtm3Url == "") {
                srtm3Url = @"http://downloads.mapdata.example/srtm/version2_1/SRTM3/";
            }
            // Each tile gets one index lookup, and ToList is needed because ForEach is a List
            // method. Example: N47E011.hgt becomes a job for N47E011.hgt.zip, unpacked as
            // N47E011.hgt and fetched from the server plus its index folder.
            hgt3_files.Select(file => new { File = file, Folder = Hgt3FileIndex.Me.getDownloadFolder(file) })
                .Where(entry => entry.Folder != null)
                .ToList()
                .ForEach(entry => {
                    var dl = new DownloadFile();
                    dl.FileName = entry.File + ".zip";
                    dl.FileNameEntpackt = entry.File;
                    dl.BaseUrls.Add(srtm3Url + entry.Folder);
                    dl.DstFolder = hgt3_folder;
                    this.Files.Add(dl);
                });

            this.TaskFinished += (a) => {
                AltitudeProviderManager.reset();
            };
        }

        /// <summary>
        /// Floors each corner to whole degrees so every tile the box touches is included: tl (10.7,
        /// 47.9) and br (12.2, 46.1) give longitudes 10..12 and latitudes 46..47, which is six
        /// tiles. Above 200 tiles the box is dropped, and an 11 by 11 block (121 tiles) around
        /// centerCoord's tile is returned instead.
        /// </summary>
        public static List<string> getHgt3Files(Coordinate centerCoord, Coordinate tl, Coordinate br, out bool reduced) {

            var west = (int)Math.Floor(((WorldCoordinate)tl).Longitude);
            var east = (int)Math.Floor(((WorldCoordinate)br).Longitude);
            var south = (int)Math.Floor(((WorldCoordinate)br).Latitude);
            var north = (int)Math.Floor(((WorldCoordinate)tl).Latitude);

            List<string> result = createHgt3FileNames(west, east, south, north);
            if (result.Count > 200) {
                reduced = true;
                var centerLon = (int)Math.Floor(((WorldCoordinate)centerCoord).Longitude);
                var centerLat = (int)Math.Floor(((WorldCoordinate)centerCoord).Latitude);
                int half = 5;
                result = createHgt3FileNames(centerLon - half, centerLon + half, centerLat - half, centerLat + half);
            } else {
                reduced = false;
            }
            return result;
        }

        /// <summary>
        /// Both ranges are inclusive and are filled row by row from south to north. The digits come
        /// from the absolute value, so lat -2 and lon -1 give S02W001.hgt, and lat 47 with lon 11
        /// give N47E011.hgt. A start above its end yields no names.
        /// </summary>
        private static List<string> createHgt3FileNames(int lon_start, int lon_end, int lat_start, int lat_end) {
            var result = new List<string>();
            for (int lat = lat_start; lat <= lat_end; lat++) {
                string lat_s;
                if (lat < 0) {
                    lat_s = string.Format("S{0}", (-lat).ToString("D2"));
                } else {
                    lat_s = string.Format("N{0}", lat.ToString("D2"));
                }

                for (int lon = lon_start; lon <= lon_end; lon++) {
                    string name;
                    if (lon < 0) {
                        name = lat_s + string.Format("W{0}.hgt", (-lon).ToString("D3"));
                    } else {
                        name = lat_s + string.Format("E{0}.hgt", lon.ToString("D3"));
                    }
                    result.Add(name);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Maps lowercased zip file names to the server subfolder that holds them.
    /// </summary>
    class Hgt3FileIndex {
        Dictionary<string, string> Entries = new Dictionary<string, string>();

        /// <summary>
        /// Only lines with exactly one ';' are used. Any exception, including a missing file or a
        /// duplicate key from Dictionary.Add, is logged and ends loading, and only the entries read
        /// so far are kept. With no file, every lookup returns null and no tiles are queued.
        /// </summary>
        public Hgt3FileIndex() {
            var file_list = Path.Combine(ApemapDirectories.Pc.Install.Dir, "Hgt3FileIndex.txt");
            try {
                using (var reader = new StreamReader(file_list)) {
                    while (true) {
                        string line = reader.ReadLine();
                        if (line == null) {
                            break;
                        }
                        var tokens = line.Split(';');
                        if (tokens.Length == 2) {
                            Entries.Add(tokens[0].Trim().ToLower(), tokens[1].Trim());
                        }
                    }
                }
            } catch (Exception ex) {
                Log.logErrorNoUi(ex + "");
            }
        }

        /// <summary>
        /// Appends .zip unless it is already present, then matches by lowering the name, so
        /// N47E011.hgt looks up n47e011.hgt.zip. Returns null for names that are not in the index.
        /// </summary>
        public string getDownloadFolder(string file) {
            if (!file.EndsWith(".zip")) {
                file += ".zip";
            }
            string result = null;
            if (Entries.TryGetValue(file.Trim().ToLower(), out result)) {
                return result;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Built by the static initializer, so the index file is read once per process and shared
        /// by all tasks.
        /// </summary>
        public static Hgt3FileIndex Me = new Hgt3FileIndex();
    }
}
