/*
 * Fetches a tour's content from TourProvider and opens its track in the track app, optionally
 * showing the tour's document afterwards. downloadTourAsync wraps the call in a
 * DownloadTourRunnable and hands it to Executor under the tour-content-fetcher id. downloadTour
 * runs a progress animation around the fetch and logs any exception without UI instead of
 * rethrowing it, so callers never see a failure.
 */
using System;
using java.lang;
using shared.valderen.lang;
using shared.valderen.track.tour;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.gui.doc;
using pelvabex.track.tour.provider;
using pelvabex.util;
using TrackSearchContent = pelvabex.plugins.TrackSearch.TrackSearchContent;

namespace pelvabex.track.tour {
    public class TourUtil : ObjectJava {
        /// <summary>
        /// Shared instance used as the owner of the runnables.
        /// </summary>
        public static TourUtil Instance = new TourUtil(); 

        public virtual void downloadTourAsync(TrackItem trackItem, bool showDocument) {
            Executor.exec(new TourUtil.DownloadTourRunnable(showDocument, trackItem, this), ExecutorId.TASK_TOUR_CONTENT_FETCHER);
        }

        /// <summary>
        /// Blocking call. The progress ticker is started with the load-track text and is switched
        /// off on both the success and the exception path.
        /// </summary>
        public virtual void downloadTour(TrackItem trackItem, bool showDocument) {
            try {
                GuiMaster.startProgressAnimationTicker(true, StringTable.mLoadTrack);
                TrackSearchContent trackSearchContent = TourProvider.getInstance().getContent(trackItem);
                Application.getInstance().getTrack().openTrackApp(trackSearchContent.mTrack, false, OpenTrackReason.UserClickedOnTourPoi);
                if (showDocument) {
                    requestShowDocument(trackSearchContent.mTrack);
                }
                // The progress ticker is stopped here on success; after an exception it is
                // stopped in the catch block.
                GuiMaster.startProgressAnimationTicker(false, null);
            } catch (System.Exception e) {
                GuiMaster.startProgressAnimationTicker(false, null);
                shared.valderen.util.Log.logErrorNoUi("downloadTour " + ExceptionEx.getMessage(e), e);
            }
        }

        /// <summary>
        /// When TrackUtil yields no full-path document URL, nothing is shown. Otherwise the
        /// document is built asynchronously with the icon and label of the track's type index.
        /// </summary>
        public virtual void requestShowDocument(Track track) {
            String fullPathDocumentUrl = TrackUtil.getFullPathDocumentUrl(track);
            if (fullPathDocumentUrl != null) {
                Document.buildAndShowDocumentAsync(fullPathDocumentUrl, 0, TrackDB.getTypeIcon(track.mTypeIdx, false), TrackDB.getTypeString(track.mTypeIdx));
            }
        }

        /// <summary>
        /// Carries the arguments and the owning TourUtil, so that run() can call downloadTour with
        /// them later.
        /// </summary>
        public class DownloadTourRunnable : Runnable {
            private bool showDocument;
            private TrackItem trackItem;
            private TourUtil This_xx_TourUtil_0;

            public DownloadTourRunnable(bool showDocument, TrackItem trackItem, TourUtil This_xx_TourUtil_0) {
                this.showDocument = showDocument;
                this.trackItem = trackItem;
                this.This_xx_TourUtil_0 = This_xx_TourUtil_0;
            }

            public virtual void run() {
                this.This_xx_TourUtil_0.downloadTour(this.trackItem, this.showDocument);
            }
        }
    }
}
