/*
 * Pairs the name of an icon background image with a color substitution, where a source color in
 * the icon is replaced by a destination color, and offers shared preset states for normal, small,
 * disabled and active icons. The two-argument constructor takes white as the source color through
 * initMembers, and the three-argument one overrides it. A null background means the icon has no
 * background image.
 */
using System;
using java.lang;

namespace shared.valderen.util
{
    public class IconState : ObjectJava
    {
        public const String ColorWhite = "#FFFFFF";
        public const String ColorGreen = "#00FF00";
        public const String ColorBlue = "#053868";
        public const String BackgroundBlue = "background_verlauf.svg";
        public const String BackgroundGrey = "background_verlauf_grau.svg";
        public const String BackgroundSmallBlue = "background_verlauf_small.svg";
        public const String BackgroundSmallGrey = "background_verlauf_grau_small.svg";

        public static IconState Default = new IconState(BackgroundBlue, ColorWhite);
        /// <summary>
        /// The third argument passes white explicitly, which is the same source color the
        /// two-argument constructor sets, so this preset holds the same values as new
        /// IconState(BackgroundBlue, ColorBlue).
        /// </summary>
        public static IconState DefaultPoiOverlay = new IconState(BackgroundBlue, ColorBlue, ColorWhite);
        
        public static IconState DefaultGreen = new IconState(BackgroundBlue, ColorGreen);
        public static IconState DefaultInverse = new IconState(null, ColorBlue);
        public static IconState SmallDefault = new IconState(BackgroundSmallBlue, ColorWhite);
        /// <summary>
        /// Holds the same background and color as SmallDefault, but is a separate instance.
        /// </summary>
        public static IconState Active = new IconState(BackgroundSmallBlue, ColorWhite);

        public static IconState Disabled = new IconState(BackgroundGrey, ColorWhite);
        public static IconState SmallDisabled = new IconState(BackgroundSmallGrey, ColorWhite);

        public static IconState DisabledActive = new IconState(BackgroundGrey, ColorGreen);
        public static IconState SmallDisabledActive = new IconState(BackgroundSmallGrey, ColorGreen);

        /// <summary>
        /// Statistic and sport symbols drawn without a box: no background, white replaced by blue.
        /// </summary>
        public static IconState StatisticNoBorder = new IconState(null, ColorBlue);
    
        public String mBackground;
        
        public String mSrcColor;
        public String mDstColor;

        /// <summary>
        /// Runs first in both constructors, so the three-argument constructor can overwrite the
        /// white default afterwards.
        /// </summary>
        private void initMembers()
        {
            mSrcColor = ColorWhite;
        }

        public IconState(String background, String forgroundcolor)
        {
            initMembers();
            mBackground = background;
            mDstColor = forgroundcolor;
        }

        public IconState(String background, String forgroundcolor, String srcColor)
        {
            initMembers();
            mBackground = background;
            mDstColor = forgroundcolor;
            mSrcColor = srcColor;
        }

        public virtual String getBackground()
        {
            return mBackground;

        }

        public virtual String getSrcColor()
        {
            return mSrcColor;
        }

        public virtual String getDstColor()
        {
            return mDstColor;
        }

        /// <summary>
        /// Built from hashCode, not from the field values, so it does not show the background or
        /// the colors.
        /// </summary>
        public override String ToString()
        {
            return "State@" + hashCode();
        }
    }
}
