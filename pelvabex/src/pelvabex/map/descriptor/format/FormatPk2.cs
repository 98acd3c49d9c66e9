/*
 * Loads a .pk2 package as an atlas read from its atlas.mf and resolves a MapDescriptor for each
 * map reference. Map names are prefixed with the atlas name in the form atlasName@@@mapName, and a
 * name that already contains the separator is left as it is.
 */
using System;
using shared.valderen.io;
using shared.valderen.util;
using pelvabex.map.descriptor;
using pelvabex.io;

namespace pelvabex.map.descriptor.format
{
    public class FormatPk2 : AFormat
    {
        public const String PATCH_SEPARATOR = "@@@";

        public override bool doesMatch(String fileName)
        {
            // Names ending in .pk2 are accepted unless the character two places before the first
            // ".pk2" is '_': "alps.pk2" matches, "alps_1.pk2" does not.
            if (StringEx.endsWith(fileName, ".pk2"))
            {
                int i = StringEx.indexOf(fileName, ".pk2");
                if (i >= 0)
                {
                    return StringEx.charAt(fileName, i - 2) != '_';
                }
            }
            return false;
        }

        public override LoadResult load(String fileName)
        {
            MapAtlas mapAtlas = new MapAtlas(FileIo.combinePath(fileName, "atlas.mf"));
            VectorNS<MapDescriptor> mapDescriptors = getMapDescriptors(mapAtlas);
            // References are renamed only after the descriptors are built, so descriptor paths
            // still use the unprefixed folder names.
            foreach (MapReference mapReference in mapAtlas.getMapReferences())
            {
                mapReference.mMapName = createUniqueName(mapAtlas, mapReference.mMapName);
            }
            return new LoadResult(mapAtlas, mapDescriptors);
        }

        public static VectorNS<MapDescriptor> getMapDescriptors(MapAtlas atlas)
        {
            MapReference[] refs = atlas.getMapReferences();
            VectorNS<MapDescriptor> rs_maps = new VectorNS<MapDescriptor>();
            foreach (MapReference reference in refs)
            {
                // A reference that already has a map keeps it; otherwise a descriptor is read from
                // <atlas folder>/<map name>/map.mf and stored on the reference.
                if (reference.getMap() == null)
                {
                    MapDescriptor md = new MapDescriptor(StringHelper.ensureSlashAtTheEnd(FileIo.getDirectoryFromPath(atlas.getMapPath())) + reference.mMapName + "/" + "map.mf", true, atlas);
                    md.mMapNickName = createUniqueName(atlas, md.mMapNickName);
                    reference.setMap(md);
                }
                rs_maps.add(reference.getMap());
            }
            return rs_maps;
        }

        public static String createUniqueName(MapAtlas atlas, String origName)
        {
            // A name that already contains @@@ is returned unchanged, so repeated calls do not
            // stack prefixes; atlas "Alps" with map "North" gives "Alps@@@North".
            if (StringEx.contains(origName, PATCH_SEPARATOR))
            {
                return origName;
            }
            return atlas.mMapName + PATCH_SEPARATOR + origName;
        }
    }
}
