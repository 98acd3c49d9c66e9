/*
 * Accepts paths that contain map.mf and loads a single MapDescriptor from it, with no atlas,
 * returned as a one-element LoadResult.
 */
using System;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.map.descriptor;

namespace pelvabex.map.descriptor.format
{
    public class FormatMapMf : AFormat
    {
        public override bool doesMatch(String fileName)
        {
            return StringEx.contains(fileName, MapDescriptorBase.MAP_MANIFEST);
        }

        public override LoadResult load(String fileName)
        {
            return new LoadResult(null, new MapDescriptor(fileName, false, null));
        }
    }
}
