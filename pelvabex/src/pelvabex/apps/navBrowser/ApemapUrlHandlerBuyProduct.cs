/*
 * Opens the product purchase screens for one licence content id, taken from the "id" parameter of
 * a "buy" link. handleUrl only queues Runnable__1 on the UI thread. The runnable resolves the id
 * through the licence manager and throws a readable message when the id is unknown. It sends every
 * failure to the log and, if one was given, to the error handler. The licence manager is required
 * at construction because every run uses it.
 */
using System;
using shared.valderen.web;
using shared.valderen.util;
using pelvabex.license;
using javax.microedition.lcdui;
using java.lang;
using Exception = System.Exception;
using shared.valderen.lang;

namespace pelvabex.apps.navBrowser
{
    /**
     * Buy a single licence.
     */
    public class ApemapUrlHandlerBuyProduct : java.lang.ObjectJava, IReceivedUrlHandler
    {
        public ILicenseManager licenseManager;

        public ApemapUrlHandlerBuyProduct(ILicenseManager licenseManager)
        {
            this.licenseManager = licenseManager;
            // Failing here means a missing manager shows up at construction, not later inside the
            // queued runnable.
            ObjectCheck.requireNonNull(this.licenseManager, "licenseManager must not be null!");
        }

        // IReceivedUrlHandler members
        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            // The file name is compared ignoring case, so "Buy" also matches.
            if (receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "buy"))
            {
                return true;
            }
            return false;
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            ApemapUrlHandlerBuyProduct self = this;
            // Returns at once, so errors raised when the runnable runs never reach this caller;
            // they go only to the log and the error handler.
            javax.microedition.lcdui.Display.getDisplay(null).callSerially((Runnable)new Runnable__1(errorHandler, receivedUrl, self));
        }

        /// <summary>
        /// Unknown ids throw with a message for the user; run() catches it and reports it through
        /// the error handler.
        /// </summary>
        public virtual ContentIdAndStatus findContentIdThrow(string value)
        {
            ContentIdAndStatus status = this.findContentId(value);
            if (status == null)
            {
                // The requested value is put into the table message, so the user sees which
                // product id was not found.
                throw new RuntimeException(StringHelper.replaceVariable(StringTable.mUnknownProduct, "" + value));
            }
            return status;
        }
        public virtual ContentIdAndStatus findContentId(string value)
        {
            // The raw value is parsed by ContentId, and only its mContentId part is used for the
            // lookup.
            ContentId id = new ContentId(value);
            ContentIdAndStatus result = this.licenseManager.findContentIdAndStatusByContentId(id.mContentId);
            if (result != null)
            {
                return result;
            }
            return null;
        }
        /** Converts the exception to a string. If the exception has a message, the message is returned. */
        public static string ToString(System.Exception e)
        {
            // Falls back to the exception's own ToString only when getMessage gives null.
            if (e.getMessage() != null)
            {
                return e.getMessage();
            }
            return e.ToString();
        }

        public class Runnable__1: java.lang.Runnable
        {
            // Fields
            readonly IAction1<string> errorHandler;
            readonly shared.valderen.web.ReceivedUrl receivedUrl;
            private ApemapUrlHandlerBuyProduct This_xx_ApemapUrlHandlerBuyProduct_0;

            public Runnable__1(IAction1<string> errorHandler, shared.valderen.web.ReceivedUrl receivedUrl, ApemapUrlHandlerBuyProduct This_xx_ApemapUrlHandlerBuyProduct_0)
            {
                this.errorHandler = errorHandler;
                this.receivedUrl = receivedUrl;
                this.This_xx_ApemapUrlHandlerBuyProduct_0 = This_xx_ApemapUrlHandlerBuyProduct_0;
            }

            /// <summary>
            /// Runs on the UI thread because it shows product screens. All failures are logged and,
            /// when a handler exists, reported with the URL.
            /// </summary>
            public virtual void run()
            {
                try
                {
                    // The id is resolved before anything is shown, so an unknown id throws and no
                    // product screen opens.
                    This_xx_ApemapUrlHandlerBuyProduct_0.licenseManager.showProductsForContentId(This_xx_ApemapUrlHandlerBuyProduct_0.findContentIdThrow(receivedUrl.getParameters().getString("id")));
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("ApemapUrlHandlerBuyProduct " + e.getMessage(), e);
                    if (errorHandler != null)
                    {
                        // Example: for an unknown id the handler receives the link in double
                        // quotes, then " / ", then the message built in findContentIdThrow.
                        errorHandler.apply("\"" + receivedUrl.getUrl() + "\" / " + ApemapUrlHandlerBuyProduct.ToString(e));
                    }
                }
            }
        }
    }
}
