/*
 * Chains several style definition sets. getStyleByName returns the first non-null hit in array
 * order. Each modify method stops at the first member that reports a change, so later members'
 * modifiers are not applied once an earlier one has acted. A null array returns null or false, and
 * null members are skipped.
 */
using System;


namespace shared.valderen.map.overlay.style
{
    public class MultiDrawingStyleDefinitions : java.lang.ObjectJava, IDrawingStyleDefinitions
    {
        public IDrawingStyleDefinitions[] mStyleDefinitions;

        public MultiDrawingStyleDefinitions(IDrawingStyleDefinitions[] styledefinitions)
        {
            this.mStyleDefinitions = styledefinitions;
        }

        public virtual IDrawingStyle getStyleByName(String styleName)
        {
            if (mStyleDefinitions == null) return null;
            for (int i = 0; i < mStyleDefinitions.Length; i++)
            {
                IDrawingStyleDefinitions sub = mStyleDefinitions[i];
                if (sub != null)
                {
                    IDrawingStyle found = sub.getStyleByName(styleName);
                    if (found != null) return found;
                }
            }
            return null;
        }


        public virtual bool modifyLineStyle(LineStyle lineStyle)
        {
            if (mStyleDefinitions == null) return false;
            for (int i = 0; i < mStyleDefinitions.Length; i++)
            {
                IDrawingStyleDefinitions sub = mStyleDefinitions[i];
                if (sub != null)
                {
                    // If the first member has an alpha override and the second a width multiplier,
                    // only the alpha change is applied.
                    if (sub.modifyLineStyle(lineStyle)) return true;
                }
            }
            return false;
        }

        public virtual bool modifyFillStyle(FillStyle fillStyle)
        {
            if (mStyleDefinitions == null) return false;
            for (int i = 0; i < mStyleDefinitions.Length; i++)
            {
                IDrawingStyleDefinitions sub = mStyleDefinitions[i];
                if (sub != null)
                {
                    if (sub.modifyFillStyle(fillStyle)) return true;
                }
            }
            return false;
        }
    }
}
