/*
 * Wraps an image combo box around the list of sport activity types and exposes the selection as a
 * SportActivityType. Two shared extractors turn each entry into a label and an icon. The
 * constructor turns images off and restyles the button, so only the type name shows on a coloured
 * drop-down button.
 */
namespace pelvabex.gui.widget
{
    using SportActivityType = shared.valderen.calories.config.SportActivityType;
    using ComboBoxWithImages = shared.valderen.microedition.lcdui.ComboBoxWithImages;
    using CollectionHelper = pelvabex.util.CollectionHelper;
    using IconState = shared.valderen.util.IconState;
    using shared.valderen.util;
    using Image = javax.microedition.lcdui.Image;
    using StringTable = shared.valderen.lang.StringTable;
    using Icons = pelvabex.util.Icons;

    /// <summary>
    /// Sport type drop-down showing names only, styled as a drop-down button.
    /// </summary>
    public class SportActivityTypeItem : ComboBoxWithImages
    {

        /// <summary>
        /// Static and stateless, so one instance serves every item; the base receives it as the
        /// label source for each list entry.
        /// </summary>
        public static ValueExtractor<object, string> NAME_EXTRACTOR = new NameExtractor();
        public static ValueExtractor<object, Image> IMAGE_EXTRACTOR = new ImageExtractor();

        /// <summary>
        /// The cast holds because the base list is filled only with SportActivityType values from
        /// getAll.
        /// </summary>
        public virtual SportActivityType getActivityType()
        {
            return (SportActivityType) this.getSelectedObject();
        }

        public virtual void setActivityType(SportActivityType type)
        {
            this.setSelectedObject(type);
        }

        /// <summary>
        /// includeAllItem is passed to getAll, which controls the extra catch-all entry.
        /// </summary>
        public SportActivityTypeItem(bool includeAllItem) : base(StringTable.mPropertySportType, new pelvabex.util.VectorNS(SportActivityType.getAll(includeAllItem)), NAME_EXTRACTOR, IMAGE_EXTRACTOR)
        {
            // Turns image display off, so the icons IMAGE_EXTRACTOR supplies to the base are not
            // drawn.
            this.setDisplayImage(false);
            this.getmButton().enableDropDownButtonStyle();
            this.getmButton().setItemTextColor(-1);
            // Colours are ARGB ints: -1 is opaque white text, -13312 an opaque orange background.
            this.getmButton().setItemBackgroundColor(-13312);
        }

        public class NameExtractor : ValueExtractor<object, string>
        {
            public NameExtractor()
            {
            }
            public virtual string extractValue(object input)
            {
                return ((SportActivityType) input).getName();
            }
        }

        public class ImageExtractor : ValueExtractor<object, Image>
        {
            public ImageExtractor()
            {
            }

            /// <summary>
            /// Builds a new border style and runs a new icon lookup on each call rather than
            /// caching the result.
            /// </summary>
            public virtual Image extractValue(object input)
            {
                return Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBox.withBorder(new shared.valderen.util.IconStyle.BorderInfo(true, 10)), IconState.StatisticNoBorder, ((SportActivityType) input).getIcon());
            }
        }
    }
}
