/*
 * A history entry for a tour, stored by its file name or path. Replay resolves a path that does
 * not exist as given against the "touren" directory. It then treats the result as a folder and
 * loads the tour.trk file inside it, naming the track after the part of the path up to .pk.
 * Equality and hashing use the stored name exactly.
 */
using System;

using shared.valderen.io;
using shared.valderen.track.tour;
using shared.valderen.track;
using pelvabex.apps.common;
using pelvabex.io;
using pelvabex.track.tour;

namespace pelvabex.history {
    public class TourEntry : HistoryEntryBase {
        public string mTourFileName;
        public TourEntry(string fileName) {
            mTourFileName = fileName;
        }
        public virtual TrackItem getTrackItem() {
            return new TrackItem(mTourFileName);
        }
        /// <summary>
        /// Builds a new TrackItem on each call.
        /// </summary>
        public override string getName() {
            return getTrackItem().mName;
        }
        public override void replay() {
            string url = mTourFileName;
            if (!FileIo.existsDirect(url)) {
                url = FileIo.combinePath(Application.getInstance().getDirectory("touren"), url);
            }
            // The cut ends right after .pk. For a path ending in name.pk, index points at the dot,
            // and index + 3 keeps the whole path.
            int index = System.StringEx.indexOf(url, ".pk");
            TrackItem trackItem = new TrackItem(System.StringEx.substring(url, 0, index + 3), "");
            string trackFilename = url + "/tour.trk";
            Track track = Track.loadTrack(TrackParameterFactory.getInstance().getParameters(false, true), trackFilename);
            track.setPrintName(trackItem.mName);
            Application.getInstance().getTrack().openTrackWithOptionalMapSelectionApp(track, true, OpenTrackReason.ByUserDirectly);
        }
        public override string serializeToString() {
            return "TourEntry;" + mTourFileName;
        }
        public override bool Equals(object other) {
            return other is TourEntry && mTourFileName.Equals(((TourEntry)other).mTourFileName);
        }
        public override int hashCode() {
            return System.ObjectEx.hashCode(mTourFileName);
        }
        public override int GetHashCode() {
            return hashCode();
        }
    }
}
