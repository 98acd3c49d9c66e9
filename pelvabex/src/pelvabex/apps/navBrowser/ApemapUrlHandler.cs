/*
 * Handles "apemap" URLs in one of two ways: it forwards an "@"-prefixed inner URL back to the
 * context, or it downloads the referenced file into a directory chosen by the file's extension.
 * handleUrl builds the download, stores it in the downloadable field and posts
 * StartDownloadRunnable to the display thread, which replaces the progress dialog and starts the
 * download with this handler as listener. Listener callbacks move their dialog updates onto the
 * display thread through small Runnable classes, and all of them read or write the shared
 * progressDialog field. For .pk2 files, a host or license check gates the download, and a
 * successful download is followed by an elevation download. When a download finishes, map files
 * are opened by name and other files go back to the context as a local URL.
 */
using System;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.web;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.map.descriptor;
using java.lang;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;
using pelvabex.io;

namespace pelvabex.apps.navBrowser
{
    /**
     * apemap handling.
     */
    public class ApemapUrlHandler: ObjectJava, IReceivedUrlHandler, IDownloadableListener
    {
        // Fields
        public INiceProgressDialog progressDialog;
        /// <summary>
        /// The current outer download, replaced on every handleUrl call; isPk2, isMap, isZip,
        /// StartDownloadRunnable and onDownloadFinished all read this field rather than a
        /// parameter.
        /// </summary>
        public HttpDownloadable downloadable;
        /// <summary>
        /// Used by isDownloadAllowed and by the license prompt that verifyExternal shows when a
        /// .pk2 download is refused.
        /// </summary>
        public license.ILicenseManager licenseManager;

        public ApemapUrlHandler(license.ILicenseManager licenseManager)
        {
            this.licenseManager = licenseManager;
            ObjectCheck.requireNonNull(this.licenseManager, "licenseManager must not be null!");
        }

        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            // Exact, case-sensitive comparison of the protocol string.
            return receivedUrl.getProtocol().Equals("apemap");
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            ApemapUrlHandler self = this;
            // An "@" URL is handed back to the context whole, and nothing is downloaded here; a
            // false result, including a failed forward, falls through to a direct download.
            if (requestUnpackAndForward(context, receivedUrl, errorHandler))
            {
                return;
            }
            // The extension is taken from the URL without its parameters, so "a.pk2?x=1" gives
            // ".pk2"; getDestinationDir throws on unsupported types before any download object
            // exists.
            string ext = FileIo.getExt(receivedUrl.getUrlNoParameters());
            string destinationDir = getDestinationDir(ext);
            // The subclass routes verifyExternal and beforeFinishedSuccess back to this handler;
            // assigning the field drops the reference to any earlier download.
            downloadable = new HttpDownloadable__1(receivedUrl, destinationDir, self);
            // The context rides along as the tag so onDownloadFinished can dispatch the saved file
            // to the same context.
            downloadable.setTag(context);
            if (ext.Equals(".pk2"))
            {
                downloadable.setHeaderCheck(new shared.valderen.io.pk.Pk2Header());
            }
            // Dialog creation and start run later on the display thread; the handler is passed
            // both as listener and as owner of the dialog field.
            javax.microedition.lcdui.Display.getDisplay(null).callSerially(new StartDownloadRunnable(receivedUrl, self, self));
        }
        /// <summary>
        /// Called from beforeFinishedSuccess; for .pk2 files it starts a synchronous elevation
        /// download on the file just saved, and any exception is only logged so the outer success
        /// path still completes.
        /// </summary>
        public virtual void requestDownloadElevations()
        {
            ApemapUrlHandler self = this;
            try
            {
                if (!isPk2())
                {
                    return;
                }
                javax.microedition.lcdui.Display.getDisplay(null).callSerially(new ShowHeightDataCaptionRunnable(self));
                // The local variable hides the field; the outer download stays in the field so
                // isMap still sees the map after the elevations finish.
                ElevationDownloadable downloadable = new ElevationDownloadable(this.downloadable.getDownloadFilepath());
                // This handler listens here too; onDownloadFinished returns early for
                // ElevationDownloadable, so the dialog is not hidden twice and no second open
                // happens.
                downloadable.addListener(this);
                downloadable.setStartSync(true);
                downloadable.start();
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("Download elevations " + e.getMessage(), e);
            }
        }
        public virtual INiceProgressDialog createProgressDialog(ReceivedUrl receivedUrl, IDownloadable currentDownloadable)
        {
            // Cancelling from the dialog calls cancelDownload on the download passed in; the "MB"
            // unit matches the megabyte values that onDownloadProgress delivers.
            INiceProgressDialog dlg = new CancelDownloadProgressDialog("Downloading", receivedUrl.getFileName(), currentDownloadable.supportsCancel(), currentDownloadable);
            dlg.showDisplayable();
            dlg.setUnit("MB");
            return dlg;
        }

        public virtual bool isDownloadAllowed(ReceivedUrl url, IHeaderMetaInfo metaInfo)
        {
            // Only names ending in .pk2 are restricted, checked after lowercasing: "Alps.PK2"
            // needs a whitelisted host or a license, while "alps.mbtiles" is always allowed.
            if (StringEx.endsWith(url.getFileName().toLowerCase(), ".pk2"))
            {
                return isWhiteListedUrl(url) || licenseManager.isApemapLicense();
            }
            return true;
        }

        public virtual bool isWhiteListedUrl(ReceivedUrl url)
        {
            // Substring match on the lowercased full URL, so a listed host name anywhere in the
            // URL, parameters included, returns true.
            string httpUrl = url.getHttpUrl().toLowerCase();

            if (httpUrl.contains("mapshop.example"))
            {
                return true;
            }

            if (httpUrl.contains("partner-maps.example"))
            {
                return true;
            }
            return false;
        }

        public virtual bool requestUnpackAndForward(IReceivedUrlHandlerContext context, ReceivedUrl url, IAction1<string> errorHandler)
        {
            bool handled;
            string urlNoProtocol = url.getUrlNoProtocol();
            if (StringEx.startsWith(urlNoProtocol, "@"))
            {
                try
                {
                    ReceivedUrl httpUrl = new ReceivedUrl(urlNoProtocol.substring(1));
                    context.handleUrl(context, httpUrl, errorHandler);
                    handled = true;
                }
                catch (System.Exception exception)
                {
                    // The error is logged without UI and false is returned, so handleUrl goes on
                    // to treat the original URL as a download.
                    Log.logErrorNoUi("requestUnpackAndForward " + url + " failed!", exception);
                    handled = false;
                }
            }
            else
            {
                return false;
            }
            return handled;
        }

        public virtual void hideProgressDialog(bool direct)
        {
            Runnable r = new HideProgressDialogRunnable(this);
            if (direct)
            {
                // Runs inline so the old dialog is gone before a new one is assigned in
                // StartDownloadRunnable.
                r.run();
            }
            else
            {
                // Queued calls run after any runnable already posted, such as a pending progress
                // update.
                javax.microedition.lcdui.Display.getDisplay(null).callSerially(r);
            }
        }

        public virtual void updateAdditionalInfoInProgressDialog(string text, Image image, string url)
        {
            ApemapUrlHandler self = this;
            // Null or empty text and URL leave the dialog's current values in place; the image is
            // applied only when one is given.
            javax.microedition.lcdui.Display.getDisplay(null).callSerially(new UpdateProgressInfoRunnable(url, image, text, self));
        }

        // IDownloadableListener members
        public virtual void onDownloadProgress(int progressMb, IDownloadable downloadable)
        {
            ApemapUrlHandler self = this;
            // The total shown comes from the download's file size at the moment the runnable runs,
            // not when progress was reported.
            javax.microedition.lcdui.Display.getDisplay(null).callSerially(new UpdateProgressRunnable(downloadable, progressMb, self));
        }
        public virtual void onDownloadFinished(IDownloadable downloadable)
        {
            if (downloadable is ElevationDownloadable)
            {
                return;
            }
            // The dialog is hidden asynchronously before the file is opened or re-dispatched.
            hideProgressDialog(false);
            if (downloadable != null)
            {
                if (downloadable.getReceivedUrl() != null)
                {
                    downloadable.getReceivedUrl().notifyDownloadFinished();
                }
                // isMap checks the field download rather than the parameter; elevation downloads
                // return above, so only the outer download reaches this branch.
                if (this.isMap())
                {
                    // Only the file name is passed on, not the full path; UrlHandlerUtil receives
                    // a null first argument.
                    this.openMapByFileName(FileIo.getFileFromPath(downloadable.getDownloadFilepath()));
                }
                else
                {
                    // The tag is the context stored in handleUrl; the saved local path is
                    // dispatched again with no error handler, so another handler processes .zip,
                    // .apemap, .map and .trk files.
                    IReceivedUrlHandlerContext context = (IReceivedUrlHandlerContext)downloadable.getTag();
                    try
                    {
                        context.handleUrl(context, new ReceivedUrl(downloadable.getDownloadFilepath()), null);
                    }
                    catch (System.Exception ex)
                    {
                        Log.logError(ex.getMessage(), ex);
                    }
                }
            }
        }
        public virtual void openMapByFileName(string fileName)
        {
            UrlHandlerUtil.openMapByFileName(null, fileName);
        }
        public virtual void onDownloadHeaderReceived(IHeaderMetaInfo header)
        {
            string info = header.getInfo();
            string infoUrl = header.getInfoUrl();
            byte[] iconData = header.getIconData();
            Image icon = null;
            if (iconData != null)
            {
                // The icon is decoded only when the header carries bytes, and the whole byte array
                // is used.
                icon = Image.createImage(iconData, 0, iconData.Length, false);
            }
            this.updateAdditionalInfoInProgressDialog(info, icon, infoUrl);
        }

        public virtual void onError(string errorMessage, bool willRetry, IDownloadable downloadable, bool displayError)
        {
            // A retry keeps the dialog open and shows the message in it; a final failure hides the
            // dialog and logs the error only when displayError is set.
            if (willRetry)
            {
                updateAdditionalInfoInProgressDialog(errorMessage, null, null);
            }
            else
            {
                hideProgressDialog(false);
                if (displayError)
                {
                    Log.logError("Download failed! " + errorMessage);
                }
            }
        }

        public virtual void onCancel(IDownloadable downloadable)
        {
            hideProgressDialog(false);
        }

        /// <summary>
        /// ".trk" goes to tracks; ".pk2" and ".mbtiles" go to maps; ".apemap", ".zip" and ".map" go
        /// to temp. Any other value, including one that differs only in case, throws.
        /// </summary>
        public virtual string getDestinationDir(string ext)
        {
            if (ext.Equals(".trk"))
            {
                return Application.getInstance().getDirectory("tracks");
            }
            if (!ext.Equals(".pk2") && !ext.Equals(".mbtiles"))
            {
                if (!ext.Equals(".apemap") && !ext.Equals(".zip") && !ext.Equals(".map"))
                {
                    throw new System.Exception("Unsupported file type '" + ext + "'!");
                }
                return Application.getInstance().getDirectory("temp");
            }
            return Application.getInstance().getDirectory("maps");
        }

        public virtual bool isPk2()
        {
            // Unlike isMap, there is no null check, so downloadable must already be set.
            string ext = FileIo.getExt(downloadable.getReceivedUrl().getUrlNoParameters());
            return ".pk2".Equals(ext);
        }

        public virtual bool isMap()
        {
            if (downloadable != null)
            {
                string ext = FileIo.getExt(downloadable.getReceivedUrl().getUrlNoParameters());
                // Map types are .pk2 and .mbtiles, and these decide whether onDownloadFinished
                // opens a map or re-dispatches the file; with no download the result is false.
                return ext.Equals(".pk2") || ext.Equals(".mbtiles");
            }
            return false;
        }
        public virtual bool isZip()
        {
            return (downloadable != null && FileIo.getExt(downloadable.getReceivedUrl().getUrlNoParameters()).Equals(".zip"));
        }

        // inner classes
        public class HttpDownloadable__1 : HttpDownloadable
        {
            // Fields   
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public HttpDownloadable__1(string p0, string p1, ApemapUrlHandler This_xx_ApemapUrlHandler_0): base(p0, p1)
            {
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public HttpDownloadable__1(ReceivedUrl p0, string p1, ApemapUrlHandler This_xx_ApemapUrlHandler_0): base(p0, p1)
            {
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            /// <summary>
            /// When the check fails, the user is asked about a license and false is returned, which
            /// refuses this download.
            /// </summary>
            public override bool verifyExternal(ReceivedUrl url, IHeaderMetaInfo headerMetaInfo)
            {
                if (!This_xx_ApemapUrlHandler_0.isDownloadAllowed(url, headerMetaInfo))
                {
                    This_xx_ApemapUrlHandler_0.licenseManager.requestLicenseForContentUiYesNo(StringTable.mPermissionsInfo, license.ILicenseManagerImpl.ContentIdApemap);
                    return false;
                }
                return true;
            }

            public override void beforeFinishedSuccess()
            {
                // Hook of the base download that chains the elevation step, which
                // requestDownloadElevations limits to .pk2 files.
                This_xx_ApemapUrlHandler_0.requestDownloadElevations();
            }

        }
        public class StartDownloadRunnable: java.lang.Runnable
        {
            // Fields
            ReceivedUrl receivedUrl;
            ApemapUrlHandler This;
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public StartDownloadRunnable(ReceivedUrl receivedUrl, ApemapUrlHandler This, ApemapUrlHandler This_xx_ApemapUrlHandler_0)
            {
                this.receivedUrl = receivedUrl;
                this.This = This;
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public virtual void run()
            {
                // Runs on the display thread, so the previous dialog is removed before the new one
                // is stored in the shared field.
                This_xx_ApemapUrlHandler_0.hideProgressDialog(true);

                // Show progress with onCancel for NiceProgressDialog
                This_xx_ApemapUrlHandler_0.progressDialog = This_xx_ApemapUrlHandler_0.createProgressDialog(receivedUrl, This_xx_ApemapUrlHandler_0.downloadable);
                // The listener is attached before start() so that callbacks from the download
                // reach this handler.
                This_xx_ApemapUrlHandler_0.downloadable.addListener(This);
                This_xx_ApemapUrlHandler_0.downloadable.start();
            }
        }
        public class ShowHeightDataCaptionRunnable: java.lang.Runnable
        {
            // Fields
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public ShowHeightDataCaptionRunnable(ApemapUrlHandler This_xx_ApemapUrlHandler_0)
            {
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public virtual void run()
            {
                // Reuses the dialog still open from the map download for the elevation step,
                // clearing the MB unit and swapping the caption.
                This_xx_ApemapUrlHandler_0.progressDialog.setUnit("");
                This_xx_ApemapUrlHandler_0.progressDialog.setText(StringTable.mHeightData);
            }
        }

        public class CancelDownloadProgressDialog: NiceProgressDialog
        {
            // Fields
            readonly IDownloadable currentDownloadable;
            public CancelDownloadProgressDialog(string p0, string p1, bool p2, IDownloadable currentDownloadable): base(p0, p1, p2)
            {
                this.currentDownloadable = currentDownloadable;
            }

            public override void onCancel()
            {
                // The dialog cancels only the download it was created for.
                currentDownloadable.cancelDownload();
            }
        }
        public class HideProgressDialogRunnable: java.lang.Runnable
        {
            // Fields
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public HideProgressDialogRunnable(ApemapUrlHandler This_xx_ApemapUrlHandler_0)
            {
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public virtual void run()
            {
                // The null check makes repeated hides harmless, and clearing the field turns later
                // update runnables into no-ops.
                if (This_xx_ApemapUrlHandler_0.progressDialog != null)
                {
                    This_xx_ApemapUrlHandler_0.progressDialog.hideDisplayable();
                    This_xx_ApemapUrlHandler_0.progressDialog = null;
                }
            }
        }
        public class UpdateProgressInfoRunnable: java.lang.Runnable
        {
            // Fields
            readonly string url;
            readonly Image image;
            readonly string text;
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public UpdateProgressInfoRunnable(string url, Image image, string text, ApemapUrlHandler This_xx_ApemapUrlHandler_0)
            {
                this.url = url;
                this.image = image;
                this.text = text;
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public virtual void run()
            {
                if (This_xx_ApemapUrlHandler_0.progressDialog != null)
                {
                    if (image != null)
                    {
                        This_xx_ApemapUrlHandler_0.progressDialog.setImage(image);
                    }
                    // Empty strings are skipped as well as nulls, so an empty header field does
                    // not blank the dialog.
                    if (text != null && StringEx.Length(text) > 0)
                    {
                        This_xx_ApemapUrlHandler_0.progressDialog.setText(text);
                    }
                    if (url != null && StringEx.Length(url) > 0)
                    {
                        This_xx_ApemapUrlHandler_0.progressDialog.setUrl(url);
                    }
                }
            }
        }
        public class UpdateProgressRunnable: java.lang.Runnable
        {
            // Fields
            readonly IDownloadable downloadable;
            readonly int progressMb;
            ApemapUrlHandler This_xx_ApemapUrlHandler_0;

            public UpdateProgressRunnable(IDownloadable downloadable, int progressMb, ApemapUrlHandler This_xx_ApemapUrlHandler_0)
            {
                this.downloadable = downloadable;
                this.progressMb = progressMb;
                this.This_xx_ApemapUrlHandler_0 = This_xx_ApemapUrlHandler_0;
            }

            public virtual void run()
            {
                if (This_xx_ApemapUrlHandler_0.progressDialog != null)
                {
                    // Both values are in megabytes: the bytes received so far and the file's total
                    // size.
                    This_xx_ApemapUrlHandler_0.progressDialog.setProgress(progressMb, downloadable.getFilesizeInMb());
                }
            }
        }
    }
}
