/*
 * Turns a line-based stream into TrackItems by splitting each line at the separator into a path
 * and a type, and tags every item with the owner given at construction. parse reads until the
 * stream ends and returns the parser itself, so callers fetch the items afterwards through
 * getTrackItems. The list is created once and never cleared, so repeated parse calls append to it.
 */
namespace pelvabex.track.tour.provider {
    public class SimpleTourResultParser : java.lang.ObjectJava
    {
        public const string SEPARATOR = "@@@";

        public shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem> trackItems;

        public object mOwner;

        private void initMembers()
        {
            {
                trackItems = new shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem>();
            }
        }

        public SimpleTourResultParser(object owner)
        {
            initMembers();
            mOwner = owner;
        }

        public virtual SimpleTourResultParser parse(java.io.InputStream is2)
        {
            shared.valderen.io.BufferedReader2 br = new shared.valderen.io.BufferedReader2(is2);
            while (true)
            {
                string line = br.readLine();
                // A null line marks the end of the stream and stops the loop.
                if (line == null)
                {
                    break;
                }
                int splitIndex = System.StringEx.indexOf(line, SEPARATOR);
                // Lines without the separator are skipped; only the first separator splits, so the
                // type keeps any later ones.
                if (splitIndex >= 0)
                {
                    // For "a/b.pk@@@hike" the index is 6, giving path "a/b.pk" and type "hike"; a
                    // line starting with the separator gives an empty path.
                    string path = System.StringEx.substring(line, 0, splitIndex);
                    string type = System.StringEx.substring(line, splitIndex + System.StringEx.Length(SEPARATOR));
                    pelvabex.track.tour.TrackItem item = new pelvabex.track.tour.TrackItem(path, type);
                    // The owner lets providers recognize their own items in canProvideContent.
                    item.mOwner = mOwner;
                    trackItems.addElement(item);
                }
            }
            return this;
        }

        public virtual shared.valderen.util.VectorNS<pelvabex.track.tour.TrackItem> getTrackItems()
        {
            return trackItems;
        }
    }
}
