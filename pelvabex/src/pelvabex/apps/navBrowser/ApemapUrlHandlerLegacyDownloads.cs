/*
 * Handles "legacyDownload" links by opening the application's full download-maps dialog, passing
 * the link's "name" parameter and its processed URL. handleUrl only queues
 * ShowDownloadMapsRunnable on the UI thread. The runnable catches any failure, logs it and, if an
 * error handler was passed, reports the quoted link together with the exception text. The class
 * also holds two static string helpers.
 */
using System;
using shared.valderen.util;
using shared.valderen.web;
using pelvabex.apps.common;
using java.lang;
using shared.valderen.lang;
using Exception = System.Exception;

namespace pelvabex.apps.navBrowser
{
    public class ApemapUrlHandlerLegacyDownloads : java.lang.ObjectJava, IReceivedUrlHandler
    {
        public IApplication application;

        public ApemapUrlHandlerLegacyDownloads(IApplication app)
        {
            application = app;
        }

        // IReceivedUrlHandler members
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            // The file name is matched ignoring case, so "legacydownload" works as well.
            if (receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "legacyDownload"))
            {
                return true;
            }
            return false;
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            // The dialog is shown later on the UI thread; failures there never propagate out of
            // handleUrl.
            javax.microedition.lcdui.Display.getDisplay(null).callSerially(new ShowDownloadMapsRunnable(errorHandler, receivedUrl, this));
        }

        /** Converts the exception to a string. If the exception has a message, the message is returned. */
        public static string ToString(System.Exception e)
        {
            // Same rule as the buy handler's helper: use the message when there is one, otherwise
            // ToString.
            if (e.getMessage() != null)
            {
                return e.getMessage();
            }
            return e.ToString();
        }

        /// <summary>
        /// Left-pads to six digits; for example "42" becomes "000042". Longer ids are returned
        /// unchanged.
        /// </summary>
        public static string padId(string id)
        {
            // Example: "7" has count 1, so substring(0, 5) gives five zeros and the result is
            // "000007". An empty id becomes "000000".
            int count = StringEx.Length(id);
            if (count < 6)
            {
                return "000000".substring(0, 6 - count) + id;
            }
            return id;
        }

        public class ShowDownloadMapsRunnable: java.lang.Runnable
        {
            // Fields
            readonly IAction1<string> errorHandler;
            readonly shared.valderen.web.ReceivedUrl receivedUrl;
            private ApemapUrlHandlerLegacyDownloads This_xx_ApemapUrlHandlerLegacyDownloads_0;

            public ShowDownloadMapsRunnable(IAction1<string> errorHandler, shared.valderen.web.ReceivedUrl receivedUrl, ApemapUrlHandlerLegacyDownloads This_xx_ApemapUrlHandlerLegacyDownloads_0)
            {
                this.errorHandler = errorHandler;
                this.receivedUrl = receivedUrl;
                this.This_xx_ApemapUrlHandlerLegacyDownloads_0 = This_xx_ApemapUrlHandlerLegacyDownloads_0;
            }

            public virtual void run()
            {
                try
                {
                    // Both arguments come straight from the link; a missing "name" is not rejected
                    // here but passed on as getString returns it.
                    This_xx_ApemapUrlHandlerLegacyDownloads_0.application.showDownloadMapsFullDialog(receivedUrl.getParameters().getString("name"), receivedUrl.getUrlProcessed());
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("ApemapUrlHandlerLegacyDownloads " + e.getMessage(), e);
                    if (errorHandler != null)
                    {
                        // Example output: the link in double quotes, then " / ", then the
                        // exception message or, if it has none, its ToString.
                        errorHandler.apply("\"" + receivedUrl.getUrl() + "\" / " + ApemapUrlHandlerLegacyDownloads.ToString(e));
                    }
                }
            }
        }
    }
}
