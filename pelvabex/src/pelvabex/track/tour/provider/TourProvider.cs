/*
 * Combines up to three track sources behind one search and content interface: a network provider,
 * a directory of local files, and an optional provider bound to the folder of the currently opened
 * map. It also keeps the user's search settings and enabled flag in the property manager.
 * getTracks queries the sources in a fixed order, searches the local directory only when the
 * network found nothing, and then sorts the merged list. setCurrentMap decides whether the
 * map-bound provider exists at all. Settings changes are broadcast to anyone registered through
 * getChangeManager.
 */
namespace pelvabex.track.tour.provider {
    using System;

    public class TourProvider : java.lang.ObjectJava, ITourProvider, ITourSettingsStorage
    {
        /// <summary>
        /// Property key holding the serialized TrackSearchRequest; read lazily by getSearchSettings
        /// and written by storeSearchSettings.
        /// </summary>
        public const string TOUR_SEARCH_SETTINGS_PROPERTY = "TourSearch.Settings";

        /// <summary>
        /// Property key for the enabled flag, written as the text true or false and read back as a
        /// boolean that defaults to true.
        /// </summary>
        public const string TOUR_SEARCH_SETTINGS_PROPERTY_ENABLED = "TourSearch.Settings.enabled";

        /// <summary>
        /// Shared instance created on the first getInstance call; the constructor is internal, so
        /// code outside the assembly goes through getInstance.
        /// </summary>
        public static pelvabex.track.tour.provider.TourProvider instance;

        /// <summary>
        /// Cached enabled flag. NotSet means the property has not been read yet, or reading it
        /// failed, so getToursEnabled tries again on the next call.
        /// </summary>
        public shared.valderen.util.TriStateBoolean tourPoisEnabled;

        public pelvabex.track.tour.provider.TourProviderFilesystem tourProviderFilesystem;

        public pelvabex.track.tour.provider.TourProviderNet tourProviderNet;

        /// <summary>
        /// Provider for the folder of the current map. It stays null until setCurrentMap sees a map
        /// path containing .pk, and it is reset to null for other maps, so every use checks for
        /// null.
        /// </summary>
        public pelvabex.track.tour.provider.TourProviderPk2 tourProviderPk2;

        /// <summary>
        /// Single-entry cache of the last content returned by getContent, matched by item equality.
        /// </summary>
        public pelvabex.plugins.TrackSearch.TrackSearchContent lastContent;

        /// <summary>
        /// Cached settings. getSearchSettings hands out clones, while storeSearchSettings keeps the
        /// object it was passed.
        /// </summary>
        public pelvabex.track.tour.TrackSearchRequest lastSearchSettings;

        public shared.valderen.util.notification.MultiListener<TourSettingsChangeInfo> changeInfoMultiListener;

        public pelvabex.apps.common.IMap currentMap;

        /// <summary>
        /// tourProviderPk2 is left null here; only setCurrentMap creates it.
        /// </summary>
        private void initMembers()
        {
            {
                tourPoisEnabled = shared.valderen.util.TriStateBoolean.NotSet;
                tourProviderFilesystem = new pelvabex.track.tour.provider.TourProviderFilesystem();
                tourProviderNet = new pelvabex.track.tour.provider.TourProviderNet();
            }
        }

        internal TourProvider()
        {
            initMembers();
            changeInfoMultiListener = new shared.valderen.util.notification.MultiListener<TourSettingsChangeInfo>();
        }

        /// <summary>
        /// Returns the shared instance, creating it on the first call.
        /// </summary>
        public static pelvabex.track.tour.provider.TourProvider getInstance()
        {
            if (instance == null)
            {
                instance = new pelvabex.track.tour.provider.TourProvider();
            }
            return instance;
        }

        public virtual pelvabex.track.tour.provider.TourSearchResult getTracks(pelvabex.track.tour.TrackSearchRequest
                    searchRequest)
        {
            pelvabex.track.tour.provider.TourSearchResult result = null;
            // The online search runs only when the request asks for it and the application reports
            // network access; otherwise result stays null here.
            if (searchRequest.mSearchSource.isSearchOnline() && pelvabex.apps.common.Application
                .hasNet())
            {
                result = tourProviderNet.getTracks(searchRequest);
            }
            bool filesystemSearch = searchRequest.mSearchSource.isSearchOffline();
            // A non-empty online result suppresses the directory search. Example: online returns 0
            // items and offline is on, so the directory runs and its items are appended to the
            // empty online list.
            if (result != null && result.getTrackItems() != null && result.getTrackItems().size()
                > 0)
            {
                filesystemSearch = false;
            }
            if (filesystemSearch)
            {
                pelvabex.track.tour.provider.TourSearchResult fsSearchResult = tourProviderFilesystem
                    .getTracks(searchRequest);
                if (fsSearchResult != null)
                {
                    if (result != null)
                    {
                        // Appends in place into the list of the earlier result rather than
                        // building a new one.
                        result.getTrackItems().addAll(fsSearchResult.getTrackItems());
                    }
                    else
                    {
                        result = fsSearchResult;
                    }
                }
            }
            // The map-folder search does not depend on the online outcome and is merged whenever
            // it is requested and a provider exists.
            if (searchRequest.mSearchSource.isSearchPk2() && tourProviderPk2 != null)
            {
                pelvabex.track.tour.provider.TourSearchResult pk2SearchResult = tourProviderPk2.getTracks
                    (searchRequest);
                if (pk2SearchResult != null)
                {
                    if (result != null)
                    {
                        result.getTrackItems().addAll(pk2SearchResult.getTrackItems());
                    }
                    else
                    {
                        result = pk2SearchResult;
                    }
                }
            }
            // A new result is returned even when every source was skipped, so callers get an empty
            // sorted list rather than null.
            return new pelvabex.track.tour.provider.TourSearchResult(searchRequest, pelvabex.track.tour.provider.TourProviderUtil
                .applySort(result != null ? result.getTrackItems() : new shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem
                >(), searchRequest));
        }

        public virtual pelvabex.plugins.TrackSearch.TrackSearchContent getContent(pelvabex.track.tour.TrackItem
                    trackItem)
        {
            pelvabex.plugins.TrackSearch.TrackSearchContent result = null;
            // A repeated request for the same item returns the cached content without reloading. A
            // cached null never matches, because lastContent is then null.
            if (lastContent != null && trackItem.Equals(lastContent.mItem))
            {
                return lastContent;
            }
            // These checks are not exclusive: later assignments overwrite earlier ones. When
            // several providers claim an item, the map-folder provider wins, then the network
            // provider, then the directory one.
            if (tourProviderFilesystem.canProvideContent(trackItem))
            {
                result = tourProviderFilesystem.getContent(trackItem);
            }
            if (tourProviderNet.canProvideContent(trackItem))
            {
                result = tourProviderNet.getContent(trackItem);
            }
            if (tourProviderPk2 != null && tourProviderPk2.canProvideContent(trackItem))
            {
                result = tourProviderPk2.getContent(trackItem);
            }
            // The cache is replaced even when no provider produced content, which drops the
            // previous entry.
            lastContent = result;
            return result;
        }

        public virtual bool canProvideContent(pelvabex.track.tour.TrackItem trackItem)
        {
            return tourProviderFilesystem.canProvideContent(trackItem) || tourProviderNet.canProvideContent
                (trackItem) || tourProviderPk2 != null && tourProviderPk2.canProvideContent(trackItem
                );
        }

        public virtual pelvabex.track.tour.TrackSearchRequest getSearchSettings()
        {
            // Read and deserialization failures are logged and fall through to the default below.
            try
            {
                if (lastSearchSettings == null)
                {
                    string settingsString = valderen.util.LibMain.getContext().getPropertyManager().getProperty
                        (TOUR_SEARCH_SETTINGS_PROPERTY);
                    if (settingsString != null)
                    {
                        lastSearchSettings = pelvabex.track.tour.TrackSearchRequest.deserialize(settingsString
                            );
                    }
                }
            }
            catch (Exception e)
            {
                shared.valderen.util.Log.logErrorNoUi("getSearchSettings failed! " + System.ExceptionEx
                    .getMessage(e), e);
            }
            // Default when nothing is stored or parsing failed: a fresh request with
            // TourType.TYPE_WANDERN added to its types.
            if (lastSearchSettings == null)
            {
                lastSearchSettings = new pelvabex.track.tour.TrackSearchRequest();
                lastSearchSettings.mSearchTypes.add(shared.valderen.track.tour.searchtypes.TourType.TYPE_WANDERN
                    );
            }
            // A clone is returned, so a caller's edits take effect only after storeSearchSettings.
            return lastSearchSettings.cloneSettings();
        }

        public virtual void storeSearchSettings(pelvabex.track.tour.TrackSearchRequest
                    settings)
        {
            // Null settings are ignored and no listener is notified.
            if (settings != null)
            {
                try
                {
                    valderen.util.LibMain.getContext().getPropertyManager().setProperty(TOUR_SEARCH_SETTINGS_PROPERTY
                        , settings.serialize());
                    // The cache is updated and listeners notified only after the property write
                    // succeeded; on failure the old settings stay cached.
                    lastSearchSettings = settings;
                    changeInfoMultiListener.notifyAllListeners(new TourSettingsChangeInfo());
                }
                catch (Exception e)
                {
                    shared.valderen.util.Log.logErrorNoUi("storeSearchSettings failed! " + System.ExceptionEx
                        .getMessage(e), e);
                }
            }
        }

        public virtual bool getToursEnabled()
        {
            if (tourPoisEnabled == shared.valderen.util.TriStateBoolean.NotSet)
            {
                try
                {
                    // A missing property counts as enabled because of the default true.
                    tourPoisEnabled = shared.valderen.util.TriStateBoolean.fromBool(valderen.util.LibMain.getContext
                        ().getPropertyManager().getPropertyBool(TOUR_SEARCH_SETTINGS_PROPERTY_ENABLED
                        , true));
                }
                catch (Exception)
                {
                    shared.valderen.util.Log.logErrorNoUi("Getting enabled failed.");
                }
            }
            // If reading failed, the flag is still NotSet and this call returns false.
            return tourPoisEnabled == shared.valderen.util.TriStateBoolean.Enabled;
        }

        public virtual void setTourEnabled(bool f)
        {
            // The in-memory flag changes before persisting, so it keeps the new value even if the
            // write below fails and no listener is notified.
            tourPoisEnabled = shared.valderen.util.TriStateBoolean.fromBool(f);
            try
            {
                valderen.util.LibMain.getContext().getPropertyManager().setProperty(TOUR_SEARCH_SETTINGS_PROPERTY_ENABLED
                    , tourPoisEnabled.isEnabled() ? "true" : "false");
                changeInfoMultiListener.notifyAllListeners(new TourSettingsChangeInfo());
            }
            catch (Exception)
            {
                shared.valderen.util.Log.logErrorNoUi("Storing enabled failed.");
            }
        }

        public virtual shared.valderen.util.notification.INotificationManager<TourSettingsChangeInfo
                    > getChangeManager()
        {
            return changeInfoMultiListener;
        }

        public virtual void setCurrentMap(pelvabex.apps.common.IMap map)
        {
            // Passing the same map object again does nothing, so the folder provider is only
            // reconsidered on a map change.
            if (map != currentMap)
            {
                currentMap = map;
                // map is dereferenced here, so callers must pass a non-null map.
                if (map.getOpenedMap() != null)
                {
                    string mapFile = map.getOpenedMap().getMapPath(true);
                    // Any map path containing .pk selects the folder-bound provider for the
                    // directory of that map file.
                    if (System.StringEx.contains(mapFile, ".pk"))
                    {
                        string path = pelvabex.io.FileIo.getDirectoryFromPath(mapFile);
                        // An existing provider is reused when it already points at the same
                        // directory, so switching between maps in one folder keeps it.
                        if (tourProviderPk2 == null || !tourProviderPk2.getPk2Filepath().Equals(path))
                        {
                            tourProviderPk2 = new pelvabex.track.tour.provider.TourProviderPk2(path);
                        }
                    }
                    else
                    {
                        tourProviderPk2 = null;
                    }
                }
                else
                {
                    tourProviderPk2 = null;
                }
            }
        }
    }
}
