/*
 * Pairs an icon background image with the color that replaces the white source color, and offers
 * shared preset combinations.
 */
namespace pelvabex.util
{
    /// <summary>
    /// Defines a icon-state. Basically a combination of
    /// background style and forground color.
    /// </summary>
    public class IconState : java.lang.ObjectJava
    {
        /// <summary>
        /// Presets are shared instances; SmallDefault and Active hold equal values but are separate
        /// objects.
        /// </summary>
        public static IconState Default = new IconState(BackgroundBlue, ColorWhite);
        /// <summary>
        /// A null background means this state draws no background image, only a blue foreground.
        /// </summary>
        public static IconState DefaultInverse = new IconState(null, ColorBlue);

        public static IconState SmallDefault = new IconState(BackgroundSmallBlue, ColorWhite);
        public static IconState Active = new IconState(BackgroundSmallBlue, ColorWhite);
        public static IconState Disabled = new IconState(BackgroundGrey, ColorWhite);

        public static IconState SmallDisabled = new IconState(BackgroundSmallGrey, ColorWhite);
        public static IconState DisabledActive = new IconState(BackgroundGrey, ColorGreen);
        public static IconState SmallDisabledActive = new IconState(BackgroundSmallGrey, ColorGreen);

        /// <summary>
        /// Colors.
        /// </summary>
        public const string ColorWhite = "#FFFFFF";
        public const string ColorGreen = "#00FF00";
        public const string ColorBlue = "#053868";

        /// <summary>
        /// Backgrounds.
        /// </summary>
        public const string BackgroundBlue = "background_verlauf.svg";
        public const string BackgroundGrey = "background_verlauf_grau.svg";
        public const string BackgroundSmallBlue = "background_verlauf_small.svg";
        public const string BackgroundSmallGrey = "background_verlauf_grau_small.svg";

        public string mBackground;
        /// <summary>
        /// The source color is white for every instance; only the background and the destination
        /// color vary.
        /// </summary>
        public string mSrcColor = ColorWhite;
        public string mDstColor;

        private void initMembers()
        {
            mSrcColor = ColorWhite;
        }

        /// <summary>
        /// forgroundcolor becomes the destination color, and background may be null.
        /// </summary>
        public IconState(string background, string forgroundcolor)
        {
            initMembers();
            mBackground = background;
            mDstColor = forgroundcolor;
        }

        public virtual string getBackground()
        {
            return mBackground;
        }

        public virtual string getSrcColor()
        {
            return mSrcColor;
        }

        public virtual string getDstColor()
        {
            return mDstColor;
        }

        /// <summary>
        /// Identifies the state by hash code only, so the text shows neither the background nor the
        /// colors.
        /// </summary>
        public override string ToString()
        {
            return "State@" + hashCode();
        }
    }
}
