/*
 * Handles received URLs that point at zip archives. canHandle claims a URL only when a zip service
 * exists and the URL is a zip, and handleUrl unpacks the archive into the application's "temp"
 * directory while a progress dialog shows the percentage. The unpacking runs through an
 * UnzipTemporarilyUtil subclass whose processUnzippedFiles callback passes the file list back to
 * handleUnzippedFiles. That method picks the .map entry and sends it through the context again, so
 * the map itself is handled elsewhere. Exceptions raised inside handleUrl are logged rather than
 * passed to errorHandler.
 */
using System;
using java.lang;
using shared.valderen.io;
using pelvabex.apps.common;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using pelvabex.gui;
using shared.valderen.web;
using shared.valderen.util;
using pelvabex.io;

namespace pelvabex.apps.navBrowser {
    public class ZipFileReceivedHandler : ObjectJava, IReceivedUrlHandler {

        /// <summary>
        /// Supplies the "temp" directory that each archive is unpacked into.
        /// </summary>
        public IApplication application;
        /// <summary>
        /// May be null; canHandle then rejects every URL, so handleUrl is normally reached only
        /// with a service present.
        /// </summary>
        public IZipService zipService;

        /// <summary>
        /// Both references are stored as given with no null check; a null zipService is only
        /// noticed in canHandle.
        /// </summary>
        public ZipFileReceivedHandler(IApplication application, IZipService zipService) {
            this.application = application;
            this.zipService = zipService;
        }

	    /// <summary>
	    /// Without a zip service this handler never claims a URL.
	    /// </summary>
	    public virtual bool canHandle(ReceivedUrl receivedUrl) {
	        if (zipService == null) {
	            return false;
	        }
	        // Whether a URL counts as a zip is decided by ReceivedUrl.isZip alone, not by the
	        // archive contents.
	        return receivedUrl.isZip();
	    }

	    /// <summary>
	    /// A fresh dialog caller is created for each handleUrl call, so successive archives do not
	    /// share progress state.
	    /// </summary>
	    public virtual NiceProgressDialogCaller createProgress() {
	        return new NiceProgressDialogCaller();
	    }

	    /// <summary>
	    /// Unzips into the temp folder with a progress dialog, then passes the first .map file
	    /// found back to the context for handling. Errors are only logged, and the dialog is always
	    /// closed in finally.
	    /// </summary>
	    public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler) {
	        // Created before the try so that the finally block can hide the dialog even when
	        // getUrl or getDirectory throws.
	        var progressDialogCaller = createProgress();
	        try {
	            var fullUrl = receivedUrl.getUrl();
	            var tempDir = application.getDirectory("temp");
	            // The dialog title is "Unzip", the body shows the archive's file name, and the
	            // third text is left empty.
	            progressDialogCaller.createProgressDialogUi("Unzip", receivedUrl.getFileName(), "");
	            progressDialogCaller.showProgress(true);
	            // Only HandleUnzippedFilesUtil and UnzipProgressListener are used here; the
	            // numbered variants below have the same bodies.
	            new HandleUnzippedFilesUtil(zipService, tempDir, fullUrl, errorHandler, context, this)
                    .setProgressListener(new UnzipProgressListener(progressDialogCaller))
                    .process();
        	} catch (System.Exception e) {
        	    // Also catches NoSupportedZipFileContent; errorHandler is not called here, so the
        	    // caller gets no error report from this path.
        	    Log.logErrorNoUi("#fileReceived", e);
	        } finally {
	            // Runs whether process returns or throws, hiding the dialog that was shown before
	            // unpacking started.
	            progressDialogCaller.showProgress(false);
	        }
	    }

        public class HandleUnzippedFilesUtil : UnzipTemporarilyUtil {
            private IAction1<string> errorHandler;
            private IReceivedUrlHandlerContext context;
            private ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0;
            /// <summary>
            /// p0, p1 and p2 are the zip service, the temp directory and the full URL, forwarded to
            /// the base constructor in the order handleUrl passes them.
            /// </summary>
            public HandleUnzippedFilesUtil(IZipService p0, string p1, string p2, IAction1<string> errorHandler, IReceivedUrlHandlerContext context, ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0) : base(p0, p1, p2) {
                this.errorHandler = errorHandler;
                this.context = context;
                this.This_xx_ZipFileReceivedHandler_0 = This_xx_ZipFileReceivedHandler_0;
            }
            /// <summary>
            /// getValue is called only when the base class calls back after unpacking, so the file
            /// list is built at that point and then handed straight to the outer handler.
            /// </summary>
            public override void processUnzippedFiles(string url, IFunction0<FileList> fileListProvider) {
                This_xx_ZipFileReceivedHandler_0.handleUnzippedFiles(context, url, fileListProvider.getValue(), errorHandler);
            }
        }
        public class UnzipProgressListener : ProgressListener {
            private NiceProgressDialogCaller progressDialogCaller;
            public UnzipProgressListener(NiceProgressDialogCaller progressDialogCaller) {
                this.progressDialogCaller = progressDialogCaller;
            }
            public virtual bool onStatusChanged(int percent, AdditionalProgressData additionalProgressInfo) {
                // The total is fixed at 100, so the incoming value is read as a percentage; for
                // example, 40 displays as 40 of 100.
                progressDialogCaller.setProgress(percent, 100);
                // Returning false is what this listener always reports back to the unzip progress.
                return false;
            }
        }

        public class UnzipTemporarilyUtil__2 : UnzipTemporarilyUtil {
            private IAction1<string> errorHandler;
            private IReceivedUrlHandlerContext context;
            private ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0;
            public UnzipTemporarilyUtil__2(IZipService p0, string p1, string p2, IAction1<string> errorHandler, IReceivedUrlHandlerContext context, ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0) : base(p0, p1, p2) {
                this.errorHandler = errorHandler;
                this.context = context;
                this.This_xx_ZipFileReceivedHandler_0 = This_xx_ZipFileReceivedHandler_0;
            }
            public override void processUnzippedFiles(string url, IFunction0<FileList> fileListProvider) {
                This_xx_ZipFileReceivedHandler_0.handleUnzippedFiles(context, url, fileListProvider.getValue(), errorHandler);
            }
        }
        public class ProgressListener__2 : ProgressListener {
            private NiceProgressDialogCaller progressDialogCaller;
            public ProgressListener__2(NiceProgressDialogCaller progressDialogCaller) {
                this.progressDialogCaller = progressDialogCaller;
            }
            public virtual bool onStatusChanged(int percent, AdditionalProgressData additionalProgressInfo) {
                progressDialogCaller.setProgress(percent, 100);
                return false;
            }
        }
        public class UnzipTemporarilyUtil__3 : UnzipTemporarilyUtil {
            private IAction1<string> errorHandler;
            private IReceivedUrlHandlerContext context;
            private ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0;
            public UnzipTemporarilyUtil__3(IZipService p0, string p1, string p2, IAction1<string> errorHandler, IReceivedUrlHandlerContext context, ZipFileReceivedHandler This_xx_ZipFileReceivedHandler_0) : base(p0, p1, p2) {
                this.errorHandler = errorHandler;
                this.context = context;
                this.This_xx_ZipFileReceivedHandler_0 = This_xx_ZipFileReceivedHandler_0;
            }
            public override void processUnzippedFiles(string url, IFunction0<FileList> fileListProvider) {
                This_xx_ZipFileReceivedHandler_0.handleUnzippedFiles(context, url, fileListProvider.getValue(), errorHandler);
            }
        }

        /// <summary>
        /// Only the first entry ending in ".map" is used; any other files in the archive are
        /// ignored.
        /// </summary>
        public virtual void handleUnzippedFiles(IReceivedUrlHandlerContext context, string fullUrl, FileList fileList, IAction1<string> errorHandler) {
            // findFirstFileEndingWith returns null when nothing matches, and the check below turns
            // that case into an exception.
            var omapFile = fileList.findFirstFileEndingWith(".map");
            if (omapFile == null) {
                // Thrown when the archive contains no .map file; inside handleUrl it is caught and
                // only logged.
                throw new NoSupportedZipFileContent("No supported file found within ZIP. Expected *.map! '" + fileList + "'");
            }
            // The unzipped map is dispatched again through the context, so whichever handler
            // accepts .map files processes it.
            context.handleUrl(context, new ReceivedUrl(omapFile.mFullFileName), errorHandler);
        }

        /// <summary>
        /// Derives from System.Exception, so the catch in handleUrl takes it and the progress
        /// dialog is still closed in finally.
        /// </summary>
        public class NoSupportedZipFileContent : System.Exception {
            public NoSupportedZipFileContent(string message) : base(message) {}
        }

    }
}
