/*
 * Stores the last tour search settings and the tours-enabled flag; change listeners register
 * through getChangeManager with TourSettingsChangeInfo.
 */
using shared.valderen.util.notification;
using pelvabex.track.tour;

namespace pelvabex.track.tour.provider {
    public interface ITourSettingsStorage {
        TrackSearchRequest getSearchSettings();

        void storeSearchSettings(TrackSearchRequest lastSearchSettings);


        bool getToursEnabled();


        void setTourEnabled(bool f);

        INotificationManager<TourSettingsChangeInfo> getChangeManager();
    }
}
