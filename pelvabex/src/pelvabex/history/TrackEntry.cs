/*
 * A history entry for a track file path. Its name is the file part of the path, and replay opens
 * the track. Two entries are equal when their paths match after normalizedTrackFilename cuts them
 * at '#'.
 */
using System;

using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.track;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.io;

namespace pelvabex.history {
    public class TrackEntry : HistoryEntryBase {
        public string mTrackFileName;
        public TrackEntry(string trackFileName) {
            mTrackFileName = trackFileName;
        }
        public override string getName() {
            if (mTrackFileName == null) {
                return null;
            }
            return FileIo.getFileFromPath(mTrackFileName);
        }
        public override void replay() {
            // A missing file shows an information box. Loading and opening are still attempted
            // afterwards.
            if (!FileIo.exists(mTrackFileName)) {
                AlertBox.showInfo2(StringTable.mInformation, StringTable.mFileDoesNotExist);
            }
            Application.getInstance().getTrack().openTrackWithOptionalMapSelectionApp(Track.loadTrack(TrackParameterFactory.getInstance().getParameters(), mTrackFileName), false, OpenTrackReason.ByUserDirectly);
        }
        public virtual string getTrackFileName() {
            return mTrackFileName;
        }
        public override string serializeToString() {
            return "TrackEntry;" + mTrackFileName;
        }
        public override bool Equals(object other) {
            if (other is TrackEntry) {
                string tmp = ((TrackEntry)other).mTrackFileName;
                string tmp2 = this.mTrackFileName;
                // A null path on either side makes the entries unequal, even when both paths are
                // null.
                if (tmp != null && tmp2 != null) {
                    return normalizedTrackFilename(tmp2).Equals(normalizedTrackFilename(tmp));
                }
            }
            return false;
        }
        public override int hashCode() {
            return System.ObjectEx.hashCode(mTrackFileName);
        }
        public override int GetHashCode() {
            return hashCode();
        }
        /// <summary>
        /// A '#' after the first character cuts the name there, and FileIo.getExt's result for the
        /// full name is appended. With no '#', or with one at index 0, the name is returned
        /// unchanged.
        /// </summary>
        public static string normalizedTrackFilename(string filename) {
            int index = System.StringEx.indexOf(filename, '#');
            if (index > 0) {
                string ext = FileIo.getExt(filename);
                return (System.StringEx.substring(filename, 0, index) + ext);
            }
            return filename;
        }
    }
}
