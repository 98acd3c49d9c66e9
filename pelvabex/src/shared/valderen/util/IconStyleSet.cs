/*
 * Holds the icon styles used for menus, lists, hot icons, statistics, POIs and overlays, and
 * create derives all of them from a few base sizes. create assigns every one of the twelve fields.
 * Sizes are truncated to int at each scaling step, and then each IconStyle constructor rounds odd
 * values up to even.
 */
using java.lang;
using shared.valderen.lang;
using shared.valderen.log;

namespace shared.valderen.util
{
    public class IconStyleSet : ObjectJava
    {
        public IconStyle MenuBarStyle;
        public IconStyle ListsStyle;
        public IconStyle ListsStyleNoBox;
        public IconStyle ListsStyleNoBoxSmall;
        public IconStyle HotIconStyle;
        public IconStyle HotIconSmallStyle;
        public IconStyle StatisticStyle;
        public IconStyle PoiStyle;
        public IconStyle ScaleOverlayStyle;
        public IconStyle MenuButtonStyle;
        public IconStyle PoiOverlayStyle;
        public IconStyle CompStyle;

        public static IconStyleSet create(int menuBarWidth,
            int listWidth,
            int hotIconHeight,
            int hotIconSmallWidth,
            int poiSize, double poiScale)
        {

            IconStyleSet ics = new IconStyleSet()
            {

                MenuBarStyle = new IconStyle(menuBarWidth, menuBarWidth, IconStyle.BackgroundStyle.Box),
                ListsStyle = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.Box),

                ListsStyleNoBox = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.NoBoxCenter)
            };
            // Small list icons use 70% of the list width, truncated: a list width of 100 gives
            // 70x70.
            int lw = (int)(listWidth * 0.7);
            ics.ListsStyleNoBoxSmall = new IconStyle(lw, lw,
                IconStyle.BackgroundStyle.NoBoxCenter);
            

            ics.HotIconStyle = new IconStyle(menuBarWidth, hotIconHeight, IconStyle.BackgroundStyle.Box);
            ics.HotIconSmallStyle = new IconStyle(hotIconSmallWidth, hotIconSmallWidth, IconStyle.BackgroundStyle.Box);
            ics.StatisticStyle = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.Box);

            // Overwrites the parameter with the scaled size, so every POI-based style below uses
            // the scaled value. For example, 40 at scale 1.5 gives 60.
            poiSize = (int)(poiSize * poiScale);

            // Width for POI markers at 62% of the scaled size: 60 gives 37 (37.2 truncated). The
            // constructor then stores 38, but the overlay size below is computed from 37.
            int hh = (int)(poiSize * 0.62);

            ics.PoiStyle = new IconStyle(hh, poiSize, IconStyle.BackgroundStyle.NoBox);
            ics.ScaleOverlayStyle = new IconStyle(poiSize, poiSize, IconStyle.BackgroundStyle.NoBox);
            // Overlay icons use 60% of the marker width: 37 gives 22, which gives a 22x22 style.
            ics.PoiOverlayStyle = new IconStyle((int)(hh * 0.6), (int)(hh * 0.6), IconStyle.BackgroundStyle.NoBox);
            ics.CompStyle = new IconStyle(poiSize*2,poiSize*2 , IconStyle.BackgroundStyle.NoBox);
            // Menu buttons are 1.5 times wider than they are tall: a menu bar width of 48 gives
            // 48x32.
            ics.MenuButtonStyle = new IconStyle(menuBarWidth, (int)(menuBarWidth / 1.5f), IconStyle.BackgroundStyle.Box);

            return ics;

        }

        /// <summary>
        /// Internal, so code outside this assembly can get instances only through create.
        /// </summary>
        internal IconStyleSet()
        {
        }
    }
}
