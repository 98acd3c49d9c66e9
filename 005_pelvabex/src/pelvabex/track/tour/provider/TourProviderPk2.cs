namespace pelvabex.track.tour.provider {
    using Connector = javax.microedition.io.Connector;
    using FileConnection = javax.microedition.io.file.FileConnection;

    /// <summary>
    /// The tours that come with the opened map package: the "*.pk" tour files in the folder of
    /// the map (TourProvider makes one per folder), filtered by the request.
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
                string folder = shared.valderen.util.StringHelper.ensureSlashAtTheEnd(mPk2Filepath);
                fc = (FileConnection)Connector.open(folder, Connector.READ);
                if (fc.exists() && fc.isDirectory())
                {
                    java.util.Enumeration<string> files = fc.list("*.pk", true);
                    while (files.hasMoreElements())
                    {
                        pelvabex.track.tour.TrackItem item = new pelvabex.track.tour.TrackItem(folder + files.nextElement());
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

        public virtual pelvabex.plugins.TrackSearch.TrackSearchContent getContent(pelvabex.track.tour.TrackItem
                    trackItem)
        {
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
            return trackItem != null && trackItem.mOwner == this;
        }
    }
}
