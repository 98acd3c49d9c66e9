/*
 * A predicate that decides whether a MapDescriptorBase is included.
 */
using pelvabex.map.descriptor;

namespace pelvabex.map {
    public interface IMapFilter {
        bool isMapIncluded(MapDescriptorBase map);
    }
}
