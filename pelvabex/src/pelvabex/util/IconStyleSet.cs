/*
 * Builds one set of icon sizes for menus, lists, the hot bar, statistics, POIs, their overlays and
 * the compass from a few base sizes. The constructor is internal, so outside the assembly a set is
 * created through create, which fills every style once. Most styles are square; the POI-based ones
 * share a scaled POI size and shrink from it by fixed factors.
 */
namespace pelvabex.util
{
    public class IconStyleSet : java.lang.ObjectJava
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
        public IconStyle PoiOverlayStyle;
        public IconStyle CompStyle;

        public static IconStyleSet create(int menuBarWidth, int listWidth, int hotIconHeight, int hotIconSmallWidth
            , int poiSize // mapscale relative 
            , double poiScale //scale factor
            )
        {
            IconStyleSet ret = new IconStyleSet();

            // style for menubar
            ret.MenuBarStyle = new IconStyle(menuBarWidth, menuBarWidth, IconStyle.BackgroundStyle.Box);

            // style for list icons
            ret.ListsStyle = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.Box);

            // style for list icons
            ret.ListsStyleNoBox = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.NoBoxCenter);

            // style for small list icons
            int listWidthSmall = (int)(listWidth * 0.7);
            // Example: listWidth 50 gives 35 (50 * 0.7).
            ret.ListsStyleNoBoxSmall = new IconStyle(listWidthSmall, listWidthSmall, IconStyle.BackgroundStyle.NoBoxCenter);

            // style for hotbar
            ret.HotIconStyle = new IconStyle(menuBarWidth, hotIconHeight, IconStyle.BackgroundStyle.Box);

            // style for hotbar
            ret.HotIconSmallStyle = new IconStyle(hotIconSmallWidth, hotIconSmallWidth, IconStyle.BackgroundStyle.Box);

            // style for statistics
            ret.StatisticStyle = new IconStyle(listWidth, listWidth, IconStyle.BackgroundStyle.Box);

            // style for POI
            poiSize = (int)(poiSize * poiScale);
            // Example: poiSize 40 with poiScale 1.5 gives 60, so this is 37 (60 * 0.62 truncated),
            // and PoiStyle gets 37 and 60.
            int poiSizeFilter = (int)(poiSize * 0.62);
            ret.PoiStyle = new IconStyle((int)(poiSizeFilter), poiSize, IconStyle.BackgroundStyle.NoBox);

            // style for overlay for POI
            ret.ScaleOverlayStyle = new IconStyle(poiSize, poiSize, IconStyle.BackgroundStyle.NoBox);

            // style for overlays (roundtrip, searching)  for POI
            ret.PoiOverlayStyle = new IconStyle((int)(poiSizeFilter * 0.6), (int)(poiSizeFilter * 0.6), IconStyle.BackgroundStyle.NoBox);

            // style for compass
            ret.CompStyle = new IconStyle((int)(poiSize * 2), (int)(poiSize * 2), IconStyle.BackgroundStyle.NoBox);
            return ret;
        }

        internal IconStyleSet()
        {
        }
    }
}
