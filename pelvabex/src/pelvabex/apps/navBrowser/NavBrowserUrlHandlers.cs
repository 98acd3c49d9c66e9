/*
 * Combines the navigation browser's received-URL handlers into one handler. Each ReceivedUrl is
 * dispatched to the first entry in a fixed list that accepts it, and canHandle asks the same list
 * in the same order. getRunnable wraps that dispatch in a Runnable that logs failures instead of
 * throwing them.
 */
using System;

using java.lang;

using platform.services;

using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.web;

using pelvabex.apps.common;
using pelvabex.license;
using pelvabex.track.tour.provider;

namespace pelvabex.apps.navBrowser
{
    public class NavBrowserUrlHandlers : ObjectJava, IReceivedUrlHandler, IReceivedUrlHandlerContext
    {
        /// <summary>
        /// Order matters: a URL that several handlers accept is handled only by the earliest of
        /// them.
        /// </summary>
        public IReceivedUrlHandler[] handlers;

        public NavBrowserUrlHandlers()
        {
            var te1 = new ApemapUrlHandlerLegacyDownloads(Application.getInstance());
            var te2 = new ApemapUrlHandlerBuyProduct(LicenseManager.me());
            var te3 = new ApemapUrlHandlerGpsTours(TourProvider.getInstance(), Application.getInstance().getTrack());
            var te4 = new ApemapUrlHandlerAddKeyToMap(Application.getInstance());
            var te5 = new GeoUrlHandler(Application.getInstance().getMap(), Application.getInstance().getTrack());
            var te6 = new ApemapUrlHandler(LicenseManager.me());
            var te8 = new ZipFileReceivedHandler(Application.getInstance(), ServiceManager.me().getZipService());
            var te9 = new MapFileReceivedHandler(Application.getInstance(), javax.microedition.lcdui.AlertManager.getInstance());

            OmapFileReceivedHandler te10;
            FileReceivedHandler te11;
            // OmapFileReceivedHandler and FileReceivedHandler sit at the end, so they are
            // consulted only after all the earlier handlers have declined.
            handlers = new IReceivedUrlHandler[]{
                te1,
                te2,
                te3,
                te4,
                te5,
                te6,
                te8,
                te9,
                te10 = new OmapFileReceivedHandler(),
                te11 = new FileReceivedHandler()   
            };
        }

        /// <summary>
        /// Returns true as soon as any handler accepts, and false only after every handler has
        /// declined.
        /// </summary>
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            foreach (IReceivedUrlHandler rh in handlers)
            {
                if (rh.canHandle(receivedUrl))
                {
                    return true;
                }
            }

            return false;
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            // Open files are closed before any handler is consulted, even when none of them
            // accepts the URL.
            Application.getInstance().requestCloseAllOpenedFiles();

            foreach (IReceivedUrlHandler rh in handlers)
            {
                if (rh.canHandle(receivedUrl))
                {
                    // Only the first accepting handler runs. When none accepts, the method returns
                    // without calling errorHandler.
                    rh.handleUrl(context, receivedUrl, errorHandler);
                    return;
                }
            }
        }

        public virtual Runnable getRunnable(IReceivedUrlHandlerContext context, ReceivedUrl url, IAction1<string> errorHandler)
        {
            return new HandleUrlRunnable(errorHandler, url, context, this);
        }

        public class HandleUrlRunnable : Runnable
        {
            public HandleUrlRunnable(IAction1<string> errorHandler, ReceivedUrl url, IReceivedUrlHandlerContext context, NavBrowserUrlHandlers This_xx_NavBrowserUrlHandlers_0)
            {
                this.errorHandler = errorHandler;
                this.url = url;
                this.context = context;
                this.This_xx_NavBrowserUrlHandlers_0 = This_xx_NavBrowserUrlHandlers_0;
            }

            public virtual void run()
            {
                try
                {
                    This_xx_NavBrowserUrlHandlers_0.handleUrl(context, url, errorHandler);
                }
                catch (Exception e)
                {
                    // Exceptions from the handlers are logged with mHandleUrlFailed and not
                    // rethrown, so they do not escape the thread running this Runnable.
                    Log.logError(StringTable.mHandleUrlFailed, e);
                }
            }

            private IAction1<string> errorHandler;
            private ReceivedUrl url;
            private IReceivedUrlHandlerContext context;
            private NavBrowserUrlHandlers This_xx_NavBrowserUrlHandlers_0;
        }
    }
}
