/*
 * Base class for map overlays: a name, info text, an id, a style reference and an ordered point
 * array. Point edits build a new array and assign it, so an array obtained earlier from getPoints
 * keeps its old contents. Equality requires the same runtime class and the same mWorldPos for each
 * point in order. The hash combines the class name with the point count, so equal overlays hash
 * alike. Names, ids and styles are ignored by both.
 */
using shared.valderen.location;
using shared.valderen.util;
using System;

namespace shared.valderen.map.overlay
{
    public abstract class AOverlay : java.lang.ObjectJava
    {
        public IDrawableOverlay mDrawable; // Shall be set only while rendering.
        public string mName;
        public string mInfo;
        public string mId;
        public string mStyleReference;
        public OverlayCoordinate[] mPoints;

        public virtual OverlayCoordinate[] getPoints()
        {
            return mPoints;
        }

        /// <summary>
        /// Insert a point before the node.
        /// </summary>
        /// <param name="existingNode"></param>
        /// <param name="pt"></param>
        public virtual void insertPoint(OverlayCoordinate existingNode, OverlayCoordinate pt)
        {
            // A null node, or one not found, inserts at the front. E.g. [A,B,C] with pt inserted
            // before B gives insert_pos 1 and [A,pt,B,C].
            int insert_pos = existingNode != null ? pelvabex.util.CollectionHelper.indexOf<OverlayCoordinate>(mPoints, existingNode) : 0;
            if (insert_pos < 0)
            {
                insert_pos = 0;
            }
            OverlayCoordinate[] newPoints = new OverlayCoordinate[mPoints.Length + 1];
            if (insert_pos > 0)
            {
                System.SystemJava.arraycopy(mPoints, 0, newPoints, 0, insert_pos);
            }
            newPoints[insert_pos] = pt;
            // Copies the tail after the new slot. mPoints must be non-null, though it may be
            // empty.
            System.SystemJava.arraycopy(mPoints, insert_pos, newPoints, insert_pos + 1, mPoints.Length
                - insert_pos);
            mPoints = newPoints;
        }

        /// <summary>
        /// Replace point
        /// </summary>
        /// <param name="existingNode"></param>
        /// <param name="pt"></param>
        public virtual void replacePoint(OverlayCoordinate existingNode, OverlayCoordinate pt)
        {
            // A null node targets index 0. A node that is not found leaves the points unchanged.
            int update_pos = existingNode != null ? pelvabex.util.CollectionHelper.indexOf<OverlayCoordinate>(mPoints, existingNode) : 0;
            if (update_pos < 0)
            {
                return;
            }
            OverlayCoordinate[] newPoints = new OverlayCoordinate[mPoints.Length];
            System.SystemJava.arraycopy(mPoints, 0, newPoints, 0, mPoints.Length);
            newPoints[update_pos] = pt;
            mPoints = newPoints;
        }

        public override string ToString()
        {
            return getClass().getName() + ": " + mName;
        }

        public override int hashCode()
        {
            // Uses only the class name and point count, which equal overlays always share, so the
            // hash stays consistent with Equals.
            return System.ObjectEx.hashCode(getClass().getName()) ^ mPoints.Length;
        }

        public override int GetHashCode()
        {
            return hashCode();
        }

        public override bool Equals(object other)
        {
            if (getClass() != System.ObjectEx.getClass(other))
            {
                return false;
            }
            AOverlay o = (AOverlay)other;
            if (mPoints.Length != o.mPoints.Length)
            {
                return false;
            }
            for (int i = 0; i < mPoints.Length; i++)
            {
                OverlayCoordinate c2 = mPoints[i];
                OverlayCoordinate c1 = o.mPoints[i];
                // Only world positions are compared; other coordinate fields do not affect
                // equality.
                if (!c2.mWorldPos.Equals(c1.mWorldPos))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
