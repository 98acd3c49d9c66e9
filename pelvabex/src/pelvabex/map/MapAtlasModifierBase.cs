/*
 * Base for modifiers that change a MapAtlas, report whether they did, and merge with another
 * modifier.
 */
using java.lang;
using pelvabex.map.descriptor;

namespace pelvabex.map
{
    public abstract class MapAtlasModifierBase : ObjectJava
    {
        public MapAtlasModifierBase()
        {
        }
        public abstract bool modifyAtlas(MapAtlas atlas);
        public abstract void merge(MapAtlasModifierBase other);
    }
}
