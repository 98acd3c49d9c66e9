using java.lang;
using pelvabex.map.descriptor;
using java.util;
using pelvabex.apps.common;
using shared.valderen.io;
using pelvabex.io;

namespace pelvabex.map
{
    /// <summary>
    /// Holds the mapDescriptor or the file of a map that was not opened yet.
    /// </summary>
    public class FileOrMap : ObjectJava
    {
        /// <summary>
        /// Each constructor sets only one of map and file.
        /// </summary>
        public MapDescriptorBase map;
        public string file; // file if no map, then the map was not opened yet

        public FileOrMap(MapDescriptorBase map)
        {
            this.map = map;
        }

        public FileOrMap(string file)
        {
            this.file = file;
        }

        public virtual string getFile()
        {
            // An opened map takes precedence; its path leaves out the pk file.
            if (this.map != null) return this.map.getMapPath(MapDescriptorBase.DontIncludePkFileInPath);
            return file;
        }
        
        /// <summary>
        /// Just returns one file name of both cases. Does not load maps.
        /// </summary>
        /// <returns>file name from file or map</returns>
        public virtual string getName()
        {
            if (this.map != null) return this.map.mMapNickName;
            // Without a map, the name is the file part of the stored path.
            return FileIo.getFileFromPath(file);
        }

        /// <summary>
        /// get as map
        /// </summary>
        /// <returns>the map</returns>
        public virtual MapDescriptorBase getMap()
        {
            return this.map;
        }
    
        /// <summary>
        /// True only for instances built from a file, even though getFile also returns a path for a
        /// map.
        /// </summary>
        public virtual bool hasFile()
        {
            return file!=null;
        }
    }
}
