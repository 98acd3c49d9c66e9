/*
 * Adds a tours section above the inherited POI category list. The constructor appends a tours
 * header, then a checkbox bound to the tours-enabled setting and the tour search settings, then a
 * POIs header and the category entries. refreshState rereads storage into both tour controls. The
 * nested checkbox writes its selection back to storage, but only once tourSearchSettings exists.
 */
using shared.valderen.mapobject.gui;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using pelvabex.track.tour.provider;
using shared.valderen.lang;
using pelvabex.track.tour.ui;
namespace pelvabex.map
{
	public abstract class PoiAndTourCategoriesView : PoiCategoriesView
	{
		
		public ITourSettingsStorage tourSettingsStorage;
		public CheckBoxItem showTourPois;
		public TourSearchSettings tourSearchSettings;
		
		/// <summary>
		/// The base constructor gets false, and fill runs only after the tour items are appended,
		/// so the tour controls sit above the POI categories.
		/// </summary>
		public PoiAndTourCategoriesView(shared.valderen.util.VectorNS<java.lang.Integer> activeCategories, bool poisVisible, ITourSettingsStorage tourSettingsStorage):base(activeCategories, poisVisible, false)
		{
			this.tourSettingsStorage = tourSettingsStorage;
			append(new Spacer(StringTable.mLayerTabTours));
			createTourPoisSettings(tourSettingsStorage);
			append(new Spacer(StringTable.mLayerTabPois));
			fill(activeCategories, poisVisible);
		}
		
		public virtual void  createTourPoisSettings(ITourSettingsStorage tourSettingsStorage)
		{
			bool tourPois = tourSettingsStorage.getToursEnabled();
			// On the first call, tourSearchSettings is still null here, so a change event from
			// setSelectedIndex does not write the value just read back to storage.
			this.showTourPois = new TourPoisCheckBoxItem(StringTable.mShowTourPois, null, true, tourSettingsStorage, this);
			this.showTourPois.setSelectedIndex(tourPois);
			append(showTourPois);
			
			this.tourSearchSettings = new TourSearchSettings(tourSettingsStorage, false, false);
			this.tourSearchSettings.addToFrom(this);
		}
		
		public override void  refreshState(shared.valderen.util.VectorNS<java.lang.Integer> activeCategories, bool poisVisible)
		{
			base.refreshState(activeCategories, poisVisible);
			// The selection is taken from storage rather than kept from earlier, so changes made
			// elsewhere show up after a refresh.
			showTourPois.setSelectedIndex(tourSettingsStorage.getToursEnabled());
			tourSearchSettings.refreshState();
		}
		
		public class TourPoisCheckBoxItem:CheckBoxItem
		{
			public TourPoisCheckBoxItem(string p0, ITourSettingsStorage tourSettingsStorage, PoiAndTourCategoriesView enclosing):base(p0)
			{
				InitBlock(tourSettingsStorage, enclosing);
			}
			public TourPoisCheckBoxItem(string p0, object p1, ITourSettingsStorage tourSettingsStorage, PoiAndTourCategoriesView enclosing):base(p0, p1)
			{
				InitBlock(tourSettingsStorage, enclosing);
			}
			public TourPoisCheckBoxItem(string p0, object p1, bool p2, ITourSettingsStorage tourSettingsStorage, PoiAndTourCategoriesView enclosing):base(p0, p1, p2)
			{
				InitBlock(tourSettingsStorage, enclosing);
			}
			private void  InitBlock(ITourSettingsStorage tourSettingsStorage, PoiAndTourCategoriesView enclosing)
			{
				this.tourSettingsStorage = tourSettingsStorage;
				this.ownerView = enclosing;
			}
			public override void  onSelectedChanged()
			{
				// This skips the write-back while the view is still being built, before
				// tourSearchSettings is assigned.
				if (ownerView.tourSearchSettings != null)
				{
					tourSettingsStorage.setTourEnabled(ownerView.showTourPois.isSelected());
				}
			}
			private ITourSettingsStorage tourSettingsStorage;
			private PoiAndTourCategoriesView ownerView;
		}
	}
}
