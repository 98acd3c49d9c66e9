/*
 * Builds a settings form whose first row is a checkbox mirroring the tours-enabled flag of an
 * ITourSettingsStorage. The rows TourSearchSettings adds for the same storage follow it. Checkbox
 * changes are written straight to the storage, and refreshState reloads both parts from it. A
 * non-null tourSearchSettings marks the end of construction and enables those writes.
 */
namespace pelvabex.map
{
    using CheckBoxItem = shared.valderen.microedition.lcdui.CheckBoxItem;
    using Item = javax.microedition.lcdui.Item;
    using FormLegacy = javax.microedition.lcdui.FormLegacy;
    using CommandListener = javax.microedition.lcdui.CommandListener;
    using Displayable = javax.microedition.lcdui.Displayable;
    using StringTable = shared.valderen.lang.StringTable;
    using shared.valderen.util;
    using pelvabex.poi;
    using pelvabex.track.tour.provider;
    using pelvabex.track.tour.ui;

    /// <summary>
    /// Form with one checkbox toggling tour points on the map, followed by the tour search settings
    /// items.
    /// </summary>
    public class TourCategoriesView : FormLegacy
    {

        public PoiProvider poiProvider;
        public CheckBoxItem showTourPois;
        /// <summary>
        /// Source and target of the tours-enabled flag; both the checkbox and TourSearchSettings
        /// work on this same storage.
        /// </summary>
        public ITourSettingsStorage tourSettingsStorage;
        /// <summary>
        /// Doubles as a built flag: ShowTourPoisCheckBox writes to storage only once this is set.
        /// </summary>
        public TourSearchSettings tourSearchSettings;

        /// <summary>
        /// The storage must be assigned before createTourPoisSettings, which reads it at once.
        /// </summary>
        public TourCategoriesView(PoiProvider poiProvider, ITourSettingsStorage searchSettings) : base(StringTable.mPoiCategories)
        {
            this.poiProvider = poiProvider;
            this.tourSettingsStorage = searchSettings;
            this.createTourPoisSettings();
        }

        public virtual void createTourPoisSettings()
        {
            bool showTours = this.tourSettingsStorage.getToursEnabled();
            // The checkbox is created before tourSearchSettings is set; the null check in its
            // handler keeps the initial setSelectedIndex from writing back to the provider.
            this.showTourPois = new ShowTourPoisCheckBox(StringTable.mShowTourPois, null, true, this);
            this.showTourPois.setSelectedIndex(showTours);
            this.append(this.showTourPois);
            this.tourSearchSettings = new TourSearchSettings(this.tourSettingsStorage, false, false);
            // Its rows are appended after the checkbox, so the checkbox stays first in the form.
            this.tourSearchSettings.addToFrom(this);
        }

        /// <summary>
        /// Both parameters are ignored; the checkbox state is read from the settings storage, not
        /// the provider.
        /// </summary>
        public virtual void refreshState(VectorNS<java.lang.Integer> activeCategories, bool poisVisible)
        {
            // If this setter fires onSelectedChanged, the handler writes back the value just read,
            // so the storage ends unchanged.
            this.showTourPois.setSelectedIndex(this.tourSettingsStorage.getToursEnabled());
            this.tourSearchSettings.refreshState();
        }

        /// <summary>
        /// Checkbox that writes its state to the owning view's storage; createTourPoisSettings uses
        /// the four-argument constructor.
        /// </summary>
        public class ShowTourPoisCheckBox : CheckBoxItem
        {
            private TourCategoriesView This_xx_TourCategoriesView_0;

            public ShowTourPoisCheckBox(string p0, TourCategoriesView This_xx_TourCategoriesView_0) : base(p0)
            {
                this.This_xx_TourCategoriesView_0 = This_xx_TourCategoriesView_0;
            }
            public ShowTourPoisCheckBox(string p0, bool p1, TourCategoriesView This_xx_TourCategoriesView_0) : base(p0, p1)
            {
                this.This_xx_TourCategoriesView_0 = This_xx_TourCategoriesView_0;
            }
            public ShowTourPoisCheckBox(string p0, object p1, TourCategoriesView This_xx_TourCategoriesView_0) : base(p0, p1)
            {
                this.This_xx_TourCategoriesView_0 = This_xx_TourCategoriesView_0;
            }
            public ShowTourPoisCheckBox(string p0, object p1, bool p2, TourCategoriesView This_xx_TourCategoriesView_0) : base(p0, p1, p2)
            {
                this.This_xx_TourCategoriesView_0 = This_xx_TourCategoriesView_0;
            }

            public override void onSelectedChanged()
            {
                if (this.This_xx_TourCategoriesView_0.tourSearchSettings != null)
                {
                    // Reads the view's showTourPois field, which refers to this same checkbox once
                    // createTourPoisSettings has assigned it.
                    this.This_xx_TourCategoriesView_0.tourSettingsStorage.setTourEnabled(this.This_xx_TourCategoriesView_0.showTourPois.isSelected());
                }
            }
        }
    }
}
