/*
 * Resolves the application's working and install directories and converts paths between absolute
 * form and a "@apemap.pc.working@" prefixed form. The working directory is read from Properties on
 * every access. The track and map directories are read from settings once and cached until reset
 * clears them; when the setting is empty they fall back to "Tracks" and "Maps" below the working
 * directory. Most working-directory getters create their folder through requestCreate.
 */
using System;
using System.IO;
using dradevex.util;

namespace dradevex
{
    public static class ApemapDirectories
    {
        public static void reset()
        {
            // this must be reset after set directory
            // or changed directories couldn't be detected (would be lost in cache)
            Pc.Working.reset();
        }

        public static String makeAbsolute( string path )
        {
            // try to parse the given path and return matching object in path syntax
            if( path.StartsWith("@") )
            {
                // Because the search starts at index 1, a result of 0 is impossible and any value
                // above 0 is the closing '@'. Without a closing '@' the path falls through and is
                // returned unchanged.
                int variableIndexEnd = path.IndexOf('@', 1);
                if( variableIndexEnd > 0 )
                {
                    // eg.: @apemap.pc.working@
                    //      -> apemap.pc.working
                    string variable = path.Substring(1, variableIndexEnd-1);

                    // eg.: @apemap.pc.working@trr/test.trr
                    //      -> trr/test.trr
                    string pathWithoutPathVariables = path.Substring(variableIndexEnd+1);

                    // detect variable replacement:
                    // eg.: @apemap.pc.working@trr/test.trr
                    //      -> <working directory>trr/test.trr
                    string variableReplacement = "";
                    // Only this one variable name is recognised; any other name between the two
                    // '@' throws.
                    if( variable == "apemap.pc.working" )
                    {
                        variableReplacement = Pc.Working.Dir;
                    }else{
                        throw new Exception("Unkown PathVariable \""+variable+"\"!");
                    }

                    // The remainder is appended directly with no separator inserted, so
                    // "@apemap.pc.working@trr/test.trr" becomes the working directory string
                    // followed immediately by "trr/test.trr".
                    return variableReplacement+pathWithoutPathVariables;
                }

            }

            return path;
        }

        public static String makeRelativ( string path )
        {
            // try to parse the given path and return matching object in path syntax
            if( path.StartsWith("@") )
            {
                return path;
            }

            String workingDir = Pc.Working.Dir.ToLower();
            if( path.ToLower().StartsWith(workingDir) )
            {
                path = path.Substring(workingDir.Length);
                return "@apemap.pc.working@"+path;
            }
            return path;
        }


        /// <summary>
        /// Returns the same string it was given, first creating the directory if it does not exist.
        /// </summary>
        private static String requestCreate( string dir )
        {
            if( !Directory.Exists(dir) )
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        public static class Pc
        {
            public static class Working
            {
                // internal cache, is initial loaded from config
                private static String mMapDir;
                private static String mTrackDir;

                /// <summary>
                /// Only clears the caches; the next TrackDir or MapsDir access reloads the value
                /// from settings.
                /// </summary>
                public static void reset()
                {
                    mMapDir = null;
                    mTrackDir = null;
                }

                /// <summary>
                /// Not cached, so every getter built on it sees a changed application directory
                /// immediately.
                /// </summary>
                public static String Dir
                {
                    get
                    {
                        return Properties.inst().getAppDirectory();
                    }
                }

                public static String TrackDir
                {
                    get
                    {
                        // An empty or missing "trackdir" setting falls back to a created Tracks
                        // folder. A configured value is cached as is, without being created or
                        // checked.
                        if( mTrackDir == null )
                        {
                            mTrackDir = Properties.inst().getString("settings","trackdir");
                            if( mTrackDir == "" || mTrackDir == null )
                            {
                                mTrackDir = requestCreate(Path.Combine(Dir,"Tracks"));
                            }
                        }
                        return mTrackDir;
                    }
                }

                public static String LastTrackDir
                {
                    get
                    {
                        // Read from settings on every access; a missing directory, or any
                        // exception while checking it, falls back to TrackDir.
                        String lasttrackdir = Properties.inst().getString("settings","lasttrackdir");
                        try
                        {
                            if( System.IO.Directory.Exists(lasttrackdir) )
                            {
                                return lasttrackdir;
                            }
                        }
                        catch( Exception )
                        { }
                        
                        return TrackDir;
                    }
                    set
                    {
                        // Only stores the setting; TrackDir and its cache are not affected.
                        Properties.inst().setString("settings","lasttrackdir",value);
                    }
                }

                /// <summary>
                /// Ignores the "trackdir" setting and always yields the Tracks folder under the
                /// working directory.
                /// </summary>
                public static String DefaultTrackDir
                {
                    get
                    {
                        return requestCreate(Path.Combine(Dir,"Tracks"));
                    }
                }

                public static String MapsDir
                {
                    get
                    {
                        // Same caching and fallback as TrackDir, using the "mapdir" setting and a
                        // Maps folder.
                        if( mMapDir == null )
                        {
                            mMapDir = Properties.inst().getString("settings","mapdir");
                            if( mMapDir == "" || mMapDir == null )
                            {
                                mMapDir = requestCreate(Path.Combine(Dir,"Maps"));
                            }
                        }
                        return mMapDir;
                    }
                }

                public static String DevicesDir
                {
                    get
                    {
                        return requestCreate(Path.Combine(Dir,"Devices"));
                    }
                }

                public static String DefaultMapsDir
                {
                    get
                    {
                        return requestCreate(Path.Combine(Dir,"Maps"));
                    }
                }

                public static String HandyAppDir
                {
                    get
                    {
                        return requestCreate(Path.Combine(Dir, "HandyApp"));
                    }
                }

                public static String HandyAppBlackBerry
                {
                    get
                    {
                        // Nested below HandyAppDir, so both folders are created if they are
                        // missing.
                        return requestCreate(Path.Combine(HandyAppDir, "Blackberry"));
                    }
                }
            }

            public static class Install
            {
                public static String Dir
                {
                    get
                    {
                        return ImageManager.getApplicationDir();
                    }
                }

                /// <summary>
                /// Unlike the Working getters, this path is only combined and never created.
                /// </summary>
                public static String HtmlDir
                {
                    get
                    {
                        return Path.Combine(Dir, "html");
                    }
                }
            }
        }
    }
}
