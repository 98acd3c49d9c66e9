/*
 * Holds the outcome of loading one map file: an atlas, which is null for a single map.mf, plus the
 * map descriptors found. The second constructor wraps one descriptor in a new one-element list.
 */
using java.lang;
using shared.valderen.util;
using pelvabex.map.descriptor;

namespace pelvabex.map.descriptor.format
{
    public class LoadResult : ObjectJava
    {
        public MapAtlas mapAtlas;

        public VectorNS<MapDescriptor> mapDescriptors;

        public LoadResult(MapAtlas mapAtlas, VectorNS<MapDescriptor> mapDescriptors)
        {
            this.mapAtlas = mapAtlas;
            this.mapDescriptors = mapDescriptors;
        }

        public LoadResult(MapAtlas mapAtlas, MapDescriptor mapDescriptor)
        {
            this.mapAtlas = mapAtlas;
            this.mapDescriptors = new VectorNS<MapDescriptor>();
            this.mapDescriptors.add(mapDescriptor);
        }

        public virtual MapAtlas getMapAtlas()
        {
            return this.mapAtlas;
        }

        public virtual VectorNS<MapDescriptor> getMapDescriptors()
        {
            return mapDescriptors;
        }
    }
}
