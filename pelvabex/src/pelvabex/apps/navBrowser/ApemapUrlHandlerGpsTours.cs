/*
 * Opens a GPS tour as a track, using the "id" parameter of a "gps-tours" link. handleUrl builds
 * the lookup id and passes LoadAndOpenTourRunnable to the executor. The runnable asks the tour
 * provider for the track and then its content, calls the onTourLoaded hook and opens the track in
 * the track app. A tour that cannot be found and any lookup failure are logged. The exception
 * message is then passed to the error handler when one was given.
 */
using System;
using shared.valderen.web;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.track.tour;
using shared.valderen.io;
using pelvabex.track.tour.provider;
using pelvabex.track;
using pelvabex.plugins.TrackSearch;
using valderen.microedition.lcdui;
using shared.valderen.track;
using pelvabex.gui;
using javax.microedition.io;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using java.lang;
using Exception = System.Exception;
using pelvabex.track.tour;
using pelvabex.util;

namespace pelvabex.apps.navBrowser
{
    /**
     * GPS tours handling.
     *
     * @version $Revision$
     */
    public class ApemapUrlHandlerGpsTours: ObjectJava, IReceivedUrlHandler
    {
        /// <summary>
        /// canHandle matches this file name, ignoring case.
        /// </summary>
        public const string GPS_INFO_URL = "gps-tours";

        public NiceProgressDialog progressDialog;
        public HttpDownloadable downloadable;
        /// <summary>
        /// Supplies both the track lookup and the track content; the shown code uses it only inside
        /// the executor task.
        /// </summary>
        public ITourProvider tourProvider;
        public ITrackManagement trackManagement;

        public ApemapUrlHandlerGpsTours(ITourProvider provider, ITrackManagement trackManagement)
        {
            tourProvider = provider;
            this.trackManagement = trackManagement;
        }

        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            if (receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), GPS_INFO_URL))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empty hook that the runnable calls with the loaded content just before the track opens;
        /// a subclass can override it to see that content.
        /// </summary>
        public virtual void onTourLoaded(TrackSearchContent content)
        {
        }

        /// <summary>
        /// The lookup may use the network, so it runs on the executor and not on the UI thread. A
        /// link with no id is only logged.
        /// </summary>
        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            string path = ServerUrlManager.getInstance().getUrl(ServerUrlManager.TourenPacket) + "/360x640/";
            string tourId = receivedUrl.getParameters().getString("id");
            // Only a null id counts as missing; an empty id is still padded and looked up.
            if (tourId != null)
            {
                // The lookup id is "GT" plus the id padded by padTourId; the raw id is kept only
                // for the log message.
                string gtTourId = "GT" + StringHelper.padTourId(tourId);
                // handleUrl returns right after queuing, so the caller gets no result. The outcome
                // shows only as an opened track or as a call to the error handler.
                Executor.exec(new LoadAndOpenTourRunnable(gtTourId, errorHandler, tourId, this), ExecutorId.TASK_ID);
                return;
            }
            Log.logError("ApemapUrlHandlerGpsTours no ID given!");
        }

        public class LoadAndOpenTourRunnable: java.lang.Runnable
        {
            string gtTourId;
            IAction1<string> errorHandler;
            string tourId;
            ApemapUrlHandlerGpsTours This_xx_ApemapUrlHandlerGpsTours_0;

            public LoadAndOpenTourRunnable(string gtTourId, IAction1<string> errorHandler, string tourId, ApemapUrlHandlerGpsTours This_xx_ApemapUrlHandlerGpsTours_0)
            {
                this.gtTourId = gtTourId;
                this.errorHandler = errorHandler;
                this.tourId = tourId;
                this.This_xx_ApemapUrlHandlerGpsTours_0 = This_xx_ApemapUrlHandlerGpsTours_0;
            }

            public virtual void run()
            {
                try
                {
                    // Application.hasNet tells the lookup whether it may go online.
                    TrackItem track = TourProviderUtil.getTrackById(This_xx_ApemapUrlHandlerGpsTours_0.tourProvider, gtTourId, Application.hasNet());
                    // A null track is turned into an exception, so it follows the same log and
                    // error-handler path as a failed lookup.
                    if (track != null)
                    {
                        TrackSearchContent content = This_xx_ApemapUrlHandlerGpsTours_0.tourProvider.getContent(track);

                        This_xx_ApemapUrlHandlerGpsTours_0.onTourLoaded(content);
                        // onTourLoaded has already run, so an override sees the content before the
                        // track app opens content.mTrack.
                        This_xx_ApemapUrlHandlerGpsTours_0.trackManagement.openTrackApp(content.mTrack, true, OpenTrackReason.ByUserDirectly);
                    }
                    else
                    {
                        throw new System.Exception("Tour Not found ID '" + gtTourId + "'!");
                    }
                }
                catch (System.Exception e)
                {
                    // The log names the raw id from the link, while the thrown message names the
                    // GT id, so both forms appear when a tour is missing.
                    Log.logErrorNoUi("Getting content failed '" + tourId + "' '" + e.getMessage() + "'!", e);
                    if (errorHandler != null)
                    {
                        // Only the message is passed, without the quoted link that the buy and
                        // legacy handlers add.
                        errorHandler.apply(e.getMessage());
                    }
                }
            }
        }
    }
}
