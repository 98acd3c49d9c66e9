/*
 * Lists the "*.pk" packages of a folder as TrackItems owned by this instance, keeps those that
 * TourProviderUtil.doesMatch accepts for the request, and reads a tour's track from the "tour.trk"
 * entry under the item's URL. The owner mark that getTracks sets is what canProvideContent checks.
 * So only items this same instance listed are claimed for getContent.
 */
namespace pelvabex.track.tour.provider {
    using Connector = javax.microedition.io.Connector;
    using FileConnection = javax.microedition.io.file.FileConnection;

    /// <summary>
    /// The tours that come with the opened map package: the "*.pk" tour packages in the folder of
    /// the map inside it (TourProvider makes one per folder), filtered by the request.
    /// </summary>
    public class TourProviderPk2 : java.lang.ObjectJava, ITourProvider
    {
        public string mPk2Filepath;

        public TourProviderPk2(string pk2Filepath)
        {
            mPk2Filepath = pk2Filepath;
        }

        public virtual string getPk2Filepath()
        {
            return mPk2Filepath;
        }

        public virtual pelvabex.track.tour.provider.TourSearchResult getTracks(pelvabex.track.tour.TrackSearchRequest
                    searchRequest)
        {
            shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem> tracks = new shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem>
                ();
            FileConnection fc = null;
            try
            {
                // The trailing slash lets each listed file name be appended directly to build the
                // item's path.
                string folder = shared.valderen.util.StringHelper.ensureSlashAtTheEnd(mPk2Filepath);
                fc = (FileConnection)Connector.open(folder, Connector.READ);
                // A missing path or a plain file gives an empty result rather than an error.
                if (fc.exists() && fc.isDirectory())
                {
                    // The second argument also lets hidden files be listed.
                    java.util.Enumeration<string> files = fc.list("*.pk", true);
                    while (files.hasMoreElements())
                    {
                        pelvabex.track.tour.TrackItem item = new pelvabex.track.tour.TrackItem(folder + files.nextElement());
                        // This owner mark is what canProvideContent tests later.
                        item.mOwner = this;
                        if (pelvabex.track.tour.provider.TourProviderUtil.doesMatch(item, searchRequest))
                        {
                            tracks.add(item);
                        }
                    }
                }
            }
            finally
            {
                // A failing close is ignored, so it does not replace an exception from the listing
                // or discard the result.
                try
                {
                    if (fc != null)
                    {
                        fc.close();
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return new pelvabex.track.tour.provider.TourSearchResult(searchRequest, tracks);
        }

        /// <summary>
        /// The track of a tour is the entry "tour.trk" of its package, as TrackSearchContent reads
        /// it for the downloaded ones; null when it cannot be read.
        /// </summary>
        public virtual pelvabex.plugins.TrackSearch.TrackSearchContent getContent(pelvabex.track.tour.TrackItem
                    trackItem)
        {
            string trackname = trackItem.mUrl + "/tour.trk";
            java.io.InputStream input = shared.valderen.io.FileDB.getFile(trackname, null, 10);
            if (input == null)
            {
                return null;
            }
            pelvabex.plugins.TrackSearch.TrackSearchContent ts = new pelvabex.plugins.TrackSearch.TrackSearchContent
                (trackItem);
            try
            {
                // If parsing throws, the exception propagates to the caller instead of producing
                // null.
                ts.mTrack = new shared.valderen.track.Track(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(false, true), input);
            }
            finally
            {
                input.close();
            }
            // The name is the full entry path, e.g. "<package path>/tour.trk".
            ts.mTrack.setName(trackname);
            return ts;
        }

        public virtual bool canProvideContent(pelvabex.track.tour.TrackItem trackItem)
        {
            // This compares references, so an item from another provider instance for the same
            // folder is refused.
            return trackItem != null && trackItem.mOwner == this;
        }
    }
}
