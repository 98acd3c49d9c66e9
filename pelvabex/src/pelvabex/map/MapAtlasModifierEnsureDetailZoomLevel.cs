/*
 * Adds virtual detail zoom levels to an atlas until it reaches a required zoom; merging keeps the
 * higher requirement.
 */
using pelvabex.map.descriptor;

namespace pelvabex.map
{
    public class MapAtlasModifierEnsureDetailZoomLevel : MapAtlasModifierBase
    {
        public int mMaxOsmZoomLevel;

        public MapAtlasModifierEnsureDetailZoomLevel(int maxOsmZoomLevel)
        {
            mMaxOsmZoomLevel = maxOsmZoomLevel;
        }

        /** returns true if atlas has been modified */
        public override bool modifyAtlas(MapAtlas atlas)
        {
            // Only descriptor 0's zoom is compared. A negative value, or one already at the
            // target, leaves the atlas unchanged. With 16 and a target of 18 the loop adds two
            // virtual levels.
            int maxMapOsmZoomLevel = atlas.getMapDescriptor(0).getOsmZoomLevel();
            if (maxMapOsmZoomLevel >= 0 && maxMapOsmZoomLevel < mMaxOsmZoomLevel)
            {
                for (int i = maxMapOsmZoomLevel + 1; i <= mMaxOsmZoomLevel; i++)
                {
                    atlas.addVirtualOsmDetailZoom();
                }
                return true;
            }
            return false;
        }

        public override void merge(MapAtlasModifierBase otherE)
        {
            // The cast throws InvalidCastException when otherE is a different modifier type.
            MapAtlasModifierEnsureDetailZoomLevel other = (MapAtlasModifierEnsureDetailZoomLevel)otherE;
            if (other.mMaxOsmZoomLevel > mMaxOsmZoomLevel)
            {
                mMaxOsmZoomLevel = other.mMaxOsmZoomLevel;
            }
        }

        public virtual int getMaxOsmZoomLevel()
        {
            return mMaxOsmZoomLevel;
        }
    }
}
