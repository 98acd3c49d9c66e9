/*
 * Zoom-level descriptor for alias atlases: cloneMapReferences wraps each copied level in one and
 * points it at the alias atlas. Location tests and the centre point come from the owning
 * MapAtlasAlias rather than from the copied level. When the owner is of another type, an error is
 * logged and the base descriptor's behaviour is used. Equality also requires matching owner
 * nicknames, so the same level under two aliases compares unequal.
 */
using System;
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.map.descriptor
{

    public partial class MapAtlas
    {
        public class MapDescriptorAlias : MapDescriptor
        {
            public override bool containsLocation(Coordinate point)
            {
                if (getAtlas() is MapAtlasAlias)
                {
                    return ((MapAtlasAlias)getAtlas()).containsLocation(point);
                }

                Log.logErrorNoUi("MapDescriptorAlias should not contain an atlas which is not a MapAtlasAlias, nor should it be null! "
                        + getAtlas());
                return base.containsLocation(point);
            }

            public override bool Equals(object other)
            {
                if (base.Equals(other))
                {
                    if (other is MapDescriptorAlias)
                    {
                        MapDescriptorAlias ma = (MapDescriptorAlias)other;
                        return getAtlas().mMapNickName.Equals(ma.getAtlas().mMapNickName);
                    }
                }
                return false;
            }

            public override int hashCode()
            {
                return ObjectEx.hashCode(mMapNickName);
            }

            public override int GetHashCode()
            {
                return hashCode();
            }

            /// <summary>
            /// The alias centre is projected into this level's pixels. A missing centre or a failed
            /// projection is logged, and the base centre is used instead.
            /// </summary>
            public override int[] getCenterXY()
            {
                if (getAtlas() is MapAtlasAlias)
                {
                    Coordinate center = ((MapAtlasAlias)getAtlas()).getCenter();
                    if (center != null)
                    {
                        int[] xyPoint = this.toXyPoint(center);
                        if (xyPoint != null)
                        {
                            return xyPoint;
                        }
                    }
                }
                else
                {
                    Log.logErrorNoUi("MapDescriptorAlias should not contain an atlas which is not a MapAtlasAlias, nor should it be null! "
                            + getAtlas());
                }
                Log.logErrorNoUi("MapDescriptorAlias Could not find proper center point?" + getAtlas());
                return base.getCenterXY();
            }

        }
    }

}
