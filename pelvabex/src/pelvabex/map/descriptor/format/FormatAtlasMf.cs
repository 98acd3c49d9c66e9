/*
 * Accepts any path that contains atlas.mf anywhere and loads it as a MapAtlas with an empty
 * descriptor list; the atlas's maps are not resolved here.
 */
using System;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.map.descriptor;

namespace pelvabex.map.descriptor.format
{
    public class FormatAtlasMf : AFormat
    {
        public override bool doesMatch(String fileName)
        {
            return StringEx.contains(fileName, MapDescriptorBase.ATLAS_MANIFEST);
        }

        public override LoadResult load(String fileName)
        {
            return new LoadResult(new MapAtlas(fileName), new VectorNS<MapDescriptor>());
        }
    }
}
