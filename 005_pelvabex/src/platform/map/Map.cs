using java.lang;
using valderen.map.set;
using pelvabex.feature;
using pelvabex.graphics;
using pelvabex.location;
using pelvabex.map.mapsources;
using pelvabex.map.descriptor;
using valderen.map.data;
using pelvabex.gui;
using pelvabex.obex;
using pelvabex.settings;
using pelvabex.util;
using pelvabex.map;

namespace platform.map {
    /// <summary>
    /// Desktop map type adding nothing to MapBase beyond passing its arguments on.
    /// </summary>
    public class Map : MapBase {
        public Map(IMapComponentHost mapComponentHost, MapDescriptor desc, Component comp)
            : base(mapComponentHost, desc, comp) {
        }
    }
}
