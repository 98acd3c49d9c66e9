/*
 * Defines a fixed set of named modes, each bundling an additional zoom level flag, a
 * breakDownloads flag, a default tile size and a default HD flag. Every instance adds itself to
 * the shared list as it is constructed, and parse finds a mode by case-insensitive name, falling
 * back to None.
 */
namespace pelvabex.map
{
    using IntegerJava = java.lang.IntegerJava;
    using java.lang;
    using shared.valderen.util;
    using pelvabex.io;

    public class VirtualHdMode : ObjectJava
    {

        /// <summary>
        /// Must stay above the mode fields: static initializers run in text order and each
        /// constructor adds to this list, so declaring it later would make the first add hit null.
        /// </summary>
        public static VectorNS<VirtualHdMode> all = new VectorNS<VirtualHdMode>();
        /// <summary>
        /// 0x200 is a 512 default tile size, 0x100 below is 256. This mode is matched by the string
        /// "true".
        /// </summary>
        public static VirtualHdMode Download2x2 = new VirtualHdMode("true", true, false, 0x200, true);
        public static VirtualHdMode Scale = new VirtualHdMode("scale", false, true, 0x200, true);
        public static VirtualHdMode None = new VirtualHdMode("none", false, true, 0x100, false);
        public string name;
        public bool additionalZoomLevel;
        public bool breakDownloads;
        public int defaultTileSize;
        public bool defaultHd;

        internal VirtualHdMode(string name, bool additionalZoomLevel, bool breakDownloads, int defaultTileSize, bool defaultHd)
        {
            VirtualHdMode.all.add(this);
            this.name = name;
            this.additionalZoomLevel = additionalZoomLevel;
            this.breakDownloads = breakDownloads;
            this.defaultTileSize = defaultTileSize;
            this.defaultHd = defaultHd;
        }

        public virtual string getName()
        {
            return this.name;
        }

        public virtual bool isAdditionalZoomLevel()
        {
            return this.additionalZoomLevel;
        }

        public virtual bool isBreakDownloads()
        {
            return this.breakDownloads;
        }

        public virtual bool doeMatch(string value)
        {
            // Null matches nothing, so parse(null) returns None.
            return ((value != null) && System.StringEx.equalsIgnoreCase(value, this.name));
        }

        public virtual int getDefaultTileSize()
        {
            return this.defaultTileSize;
        }

        public virtual bool isDefaultHd()
        {
            return this.defaultHd;
        }

        public static VirtualHdMode parse(string value)
        {
            // Modes are tried in declaration order; a string matching none of "true", "scale" or
            // "none" yields None.
            foreach (VirtualHdMode val in all)
            {
                if (val.doeMatch(value))
                {
                    return val;
                }
            }
            return None;
        }
    }
}
