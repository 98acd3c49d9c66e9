/*
 * Searches the application's touren directory for .pk files and loads track content for the items
 * it produced. Each matching file becomes a TrackItem whose mOwner is this instance.
 * canProvideContent later recognises its own items only through that owner reference.
 */
namespace pelvabex.track.tour.provider {
    using Connector = javax.microedition.io.Connector;
    using FileConnection = javax.microedition.io.file.FileConnection;
    using System;

    public class TourProviderFilesystem : java.lang.ObjectJava, ITourProvider
    {
        public virtual pelvabex.track.tour.provider.TourSearchResult getTracks(pelvabex.track.tour.TrackSearchRequest
                    searchRequest)
        {
            // Forces the application's POIs to reload before each search when an application
            // instance exists.
            if (pelvabex.apps.common.Application.getInstance() != null)
            {
                pelvabex.apps.common.Application.getInstance().getPois().enforceReloadPois();
            }
            shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem> tracks = new shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem>
                ();
            javax.microedition.io.file.FileConnection fc = null;
            try
            {
                // A trailing slash is ensured so the connection refers to the directory itself.
                fc = (FileConnection)Connector.open(shared.valderen.util.StringHelper.ensureSlashAtTheEnd
                    (pelvabex.apps.common.Application.getInstance().getDirectory("touren")), Connector.READ);
                // If no exception is thrown, then the URI is valid, but the file may or may not exist.
                if (fc.exists() && fc.isDirectory())
                {
                    // Lists .pk entries, including hidden ones because of the true argument; each
                    // file name is then filtered by TourProviderUtil.doesMatch.
                    java.util.Enumeration<string> files = fc.list("*.pk", true);
                    while (files.hasMoreElements())
                    {
                        object o = files.nextElement();
                        pelvabex.track.tour.TrackItem item = new pelvabex.track.tour.TrackItem(o.ToString());
                        item.mOwner = this;
                        if (pelvabex.track.tour.provider.TourProviderUtil.doesMatch(item, searchRequest))
                        {
                            tracks.add(item);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Close failures are swallowed so they cannot replace the search result or a
                // pending exception.
                try
                {
                    if (fc != null)
                    {
                        fc.close();
                    }
                }
                catch (Exception)
                {
                }
            }
            return new pelvabex.track.tour.provider.TourSearchResult(searchRequest, tracks);
        }

        public virtual pelvabex.plugins.TrackSearch.TrackSearchContent getContent(pelvabex.track.tour.TrackItem
                    trackItem)
        {
            // Returns null when the track cannot be loaded; TourProvider.getContent then caches
            // and returns that null.
            pelvabex.plugins.TrackSearch.TrackSearchContent ts = new pelvabex.plugins.TrackSearch.TrackSearchContent
                (trackItem);
            if (ts.loadTrack())
            {
                return ts;
            }
            return null;
        }

        public virtual bool canProvideContent(pelvabex.track.tour.TrackItem trackItem)
        {
            if (trackItem == null)
            {
                return false;
            }
            // Ownership is by reference: only items created by this very instance qualify.
            return trackItem.mOwner == this;
        }
    }
}
