/*
 * Resolves named storage folders for the navigation browser against one of two root prefixes: the
 * regular application directory, or the internal one used through getApeDirectory. Callers pass
 * one of the DIR_ name constants below. getDirectory maps each name to a getXxxDirectory call on
 * the DirectoryManager base, passing the chosen prefix and the relative folder name. The app name
 * and store directory constants go to the base constructor together with the shared
 * PropertyManagerMe instance.
 */
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;

using pelvabex.apps.common;
using pelvabex.util;

namespace pelvabex.apps.navBrowser
{
    public class NavBrowserDirectoryManager : DirectoryManager
    {
        public NavBrowserDirectoryManager() : base(DIR_APP_NAME, APEMAP_STORE_DIR, PropertyManagerMe.getInstance()){}

        public override string getDirectory(string directory_name)
        {
            // Plain lookups resolve against getAppDirectory; the internal prefix is used only
            // through getApeDirectory or by passing true explicitly.
            return getDirectory(directory_name, false);
        }

        public virtual string getApeDirectory(string directory_name)
        {
            return getDirectory(directory_name, true);
        }

        // explicit differentiate between apemap directory and application (software/electronic) directory
        public virtual string getDirectory(string directory_name, bool useInternalDir)
        {
            // The prefix is chosen before the name is checked, so every branch, including the
            // DIR_APP and null case, builds on the same root.
            string my_prefix = useInternalDir ? this.getInternalAppDirectory() : this.getAppDirectory();
            // A null name is treated like DIR_APP and returns the bare prefix with no subfolder.
            // Matching is exact and case-sensitive, so "Maps" falls through to the exception.
            if (directory_name == null || directory_name.Equals(DIR_APP))
            {
                return my_prefix;
            }
            else if (directory_name.Equals(DIR_MAPS))
            {
                // DIR_MAPS is the only name resolved through the six-argument getXxxDirectory
                // overload. Its last argument comes from a PhoneInfo vendor check, so the
                // resulting maps path can differ by device.
                bool teleid1 = pelvabex.apps.common.PhoneInfo.isVendor(2);
                return getXxxDirectory(DIR_MAPS, my_prefix, null, DIR_MAPS, false, teleid1);
            }
            else if (directory_name.Equals(DIR_ATLAS))
            {
                return this.getXxxDirectory(DIR_ATLAS, my_prefix, DIR_ATLAS, false);
            }
            else if (directory_name.Equals(DIR_TRACKS))
            {
                return this.getXxxDirectory(DIR_TRACKS, my_prefix, DIR_TRACKS, false);
            }
            else if (directory_name.Equals(DIR_NMS))
            {
                // DIR_NMS is the only branch that passes true as the final flag; every other
                // four-argument call passes false.
                return getXxxDirectory(DIR_NMS, my_prefix, DIR_NMS, true);
            }
            else if (directory_name.Equals(DIR_TOUR))
            {
                return getXxxDirectory(DIR_TOUR, my_prefix, DIR_TOUR, false);
            }
            else if (directory_name.Equals(DIR_POIS))
            {
                return getXxxDirectory(DIR_POIS, my_prefix, DIR_POIS, false);
            }
            else if (directory_name.Equals(DIR_SOUNDS))
            {
                return getXxxDirectory(DIR_SOUNDS, my_prefix, DIR_SOUNDS, false);
            }
            else if (directory_name.Equals(DIR_NET))
            {
                return getXxxDirectory(DIR_NET, my_prefix, DIR_NET, false);
            }
            else if (directory_name.Equals(DIR_DB))
            {
                return getXxxDirectory(DIR_DB, my_prefix, DIR_DB, false);
            }
            else if (directory_name.Equals(DIR_TMP))
            {
                return getXxxDirectory(DIR_TMP, my_prefix, DIR_TMP, false);
            }
            else if (directory_name.Equals(DIR_NET_LOCATION_DB))
            {
                return getXxxDirectory(DIR_NET_LOCATION_DB, my_prefix, DIR_NET_LOCATION_DB, false);
            }
            else if (directory_name.Equals(DIR_OVERLAY))
            {
                return getXxxDirectory(DIR_OVERLAY, my_prefix, DIR_OVERLAY, false);
            }
            else if (directory_name.Equals(DIR_MEDIA))
            {
                return getXxxDirectory(DIR_MEDIA, my_prefix, DIR_MEDIA, false);
            }
            else if (directory_name.Equals(DIR_ELEVATIONS))
            {
                return getXxxDirectory(DIR_ELEVATIONS, my_prefix, DIR_ELEVATIONS, false);
            }
            else if (directory_name.Equals(DIR_NET_MAPS))
            {
                return getXxxDirectory(DIR_NET_MAPS, my_prefix, DIR_NET_MAPS, false);
            }
            else if (directory_name.Equals(DIR_ELEVATIONS_PK))
            {
                // Here the first argument is DIR_ELEVATIONS ("net/elevations") while the folder
                // argument is DIR_ELEVATIONS_PK ("maps/elevations"). The other branches repeat the
                // same constant twice.
                return getXxxDirectory(DIR_ELEVATIONS, my_prefix, DIR_ELEVATIONS_PK, false);
            }
            else
            {
                // Any name not listed above, for example "cache", raises WmException carrying that
                // name, so a new folder constant needs its own branch here.
                throw new WmException(StringTable.mError_0012, directory_name);
            }
        }

        // ----------------------------------------------------------------
        public const string DIR_APP_NAME = "navbr";
        public const string APEMAP_STORE_DIR = "apemap"; // directory on sd-Card where apemap puts its own directories usually.
        public const string DIR_APP = "app";
        public const string DIR_MAPS = "maps";
        public const string DIR_ATLAS = "atlas";
        public const string DIR_TRACKS = "tracks";
        public const string DIR_TOUR = "touren";
        public const string DIR_NMS = "nms";
        public const string DIR_POIS = "pois";
        public const string DIR_SOUNDS = "sounds";
        public const string DIR_NET = "net";
        public const string DIR_DB = "db";
        /// <summary>
        /// The nested constants are relative paths: DIR_NET_LOCATION_DB is "net/locationdb" and
        /// DIR_NET_MAPS is "net/512x512/maps", both below the DIR_NET folder.
        /// </summary>
        public const string DIR_NET_LOCATION_DB = DIR_NET + "/locationdb";
        public const string DIR_NET_MAPS = DIR_NET + "/512x512/maps";

        public const string DIR_OVERLAY = "overlays";
        public const string DIR_MEDIA = "media";
        public const string DIR_ELEVATIONS = "net/" + "elevations";
        public const string DIR_ELEVATIONS_PK = DIR_MAPS + "/" + "elevations";
        public const string DIR_TMP = "temp";
    }
}
