/*
 * Adds nothing to MapBase; the constructor passes host, descriptor and component straight through.
 */
using java.lang;
using pelvabex.location;
using pelvabex.map.descriptor;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.map;

namespace platform.map {
    public class Map : MapBase {
        public Map(IMapComponentHost mapComponentHost, MapDescriptor desc, Component comp)
            : base(mapComponentHost, desc, comp) {
        }
    }
}
