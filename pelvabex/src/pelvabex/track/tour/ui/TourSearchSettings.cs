/*
 * Assembles the tour search form from four groups: source checkboxes, basic and extended type
 * lists, and the filter combos. It keeps them in step with an optional ITourSettingsStorage. Each
 * group reports changes through OnChanged, which rebuilds a full TrackSearchRequest from all
 * groups and stores it. addToFrom and refreshState go the other way and load the stored request
 * into the groups. Each group's item state storage is PropertyManagerMe, under a key prefixed
 * "toursearchsettings.".
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.track.tour;
using shared.valderen.util.notification;
using pelvabex.track.tour.provider;
using pelvabex.util;

namespace pelvabex.track.tour.ui {
    public class TourSearchSettings : ObjectJava, IChangedListener<object> {
        public ITourSettingsStorage settingsStorage;
        public TourSourceChoice tourSources;
        public TourTypesChoice basicTypes;
        public TourTypesChoice extentedTypes;
        public TourFilterChoice filter;

        /// <summary>
        /// Sources start expanded, and basic types are collapsed unless expandSportsByDefault is
        /// set. A failure while setting up the state storage is logged and construction continues.
        /// </summary>
        public TourSearchSettings(ITourSettingsStorage settingsStorage, bool addSorting, bool expandSportsByDefault) {
            this.settingsStorage = settingsStorage;
            this.tourSources = new TourSourceChoice(this);
            this.tourSources.setCollapsed(false);
            this.basicTypes = new TourTypesChoice(false, this);
            this.basicTypes.setCollapsed(!expandSportsByDefault);
            this.extentedTypes = new TourTypesChoice(true, this);
            this.filter = new TourFilterChoice(addSorting, this);
            try {
                String base_ = "toursearchsettings.";
                this.tourSources.setItemStateStorage(base_ +"toursources", PropertyManagerMe.getInstance());
                this.basicTypes.setItemStateStorage(base_ + "basictypes", PropertyManagerMe.getInstance());
                this.extentedTypes.setItemStateStorage(base_ + "extendedtypes", PropertyManagerMe.getInstance());
                this.filter.setItemStateStorage(base_ + "filter", PropertyManagerMe.getInstance());
            } catch (System.Exception e) {
                shared.valderen.util.Log.logErrorNoUi("TourSearchSettings " + ExceptionEx.getMessage(e), e);
            }
        }
		
        /// <summary>
        /// Groups are added in a fixed order, and stored settings are applied only after all of
        /// them are on the form.
        /// </summary>
        public virtual void addToFrom(FormLegacy form) {
            this.tourSources.addToForm(form);
            this.basicTypes.addToForm(form);
            this.extentedTypes.addToForm(form);
            this.filter.addToForm(form);
            if (this.settingsStorage != null) {
                this.applySearchRequest(this.settingsStorage.getSearchSettings());
            }
        }

        /// <summary>
        /// Types are the basic list with the extended ones appended to it. Fields not read from the
        /// form keep constructor defaults: position mode, no location, limit 50.
        /// </summary>
        public virtual TrackSearchRequest getSearchRequest() {
            TrackSearchRequest ret = new TrackSearchRequest();
            ret.mSearchSource = this.tourSources.getSelectedSearchSources();
            ret.mSearchTypes = this.basicTypes.getSelectedTypes();
            ret.mSearchTypes.addAll(this.extentedTypes.getSelectedTypes());
            this.filter.getSettings(ret);
            return ret;
        }

        /// <summary>
        /// Both type groups receive the same full type list.
        /// </summary>
        public virtual void applySearchRequest(TrackSearchRequest request) {
            this.tourSources.setSelectedSearchSources(request.mSearchSource);
            this.basicTypes.setSelectedTypes(request.mSearchTypes);
            this.extentedTypes.setSelectedTypes(request.mSearchTypes);
            this.filter.applySettings(request);
        }

        /// <summary>
        /// newValue is ignored; the whole request is rebuilt from the current controls.
        /// </summary>
        public virtual void OnChanged(object newValue) {
            if (this.settingsStorage != null) {
                this.settingsStorage.storeSearchSettings(this.getSearchRequest());
            }
        }

        /// <summary>
        /// Reloads the controls from storage; does nothing without storage.
        /// </summary>
        public virtual void refreshState() {
            if (this.settingsStorage != null) {
                this.applySearchRequest(this.settingsStorage.getSearchSettings());
            }
        }
    }
}
