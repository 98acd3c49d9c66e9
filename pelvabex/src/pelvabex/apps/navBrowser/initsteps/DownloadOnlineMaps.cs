/*
 * An init step for the ASYNC_MAPS executor that downloads every online map reference found in the
 * net content properties into the "temp" directory. Each downloaded file goes to
 * OmapFileReceivedHandler, marked so that it is not opened. isRunOnce returns true.
 */
using shared.valderen.io;
using java.lang;
using pelvabex.apps.navBrowser.initsteps.core;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using pelvabex.apps.navBrowser.initsteps;
using shared.valderen.web;
using pelvabex.io;

namespace pelvabex.apps.navBrowser.initsteps {
    public class DownloadOnlineMaps : AbstractInitStep {

        public IApplication application;

        public DownloadOnlineMaps(IApplication application)
            : base("downloadOnlineMap", StepExecutor.ASYNC_MAPS) {
            this.application = application;
        }

        public override void executeStep(StepExecutionContext context) {
            foreach (var mapReference in OnlineMapReference.getAll(NetContentLoader.getInstance().getPropertiesDirect())) {
                if (shouldDownload(context, mapReference)) {
                    downloadAndAddOneOnlineMap(new ReceivedUrl(mapReference.getUrl()));
                }
            }
        }

        public virtual bool shouldDownload(StepExecutionContext context, OnlineMapReference mapReference) {
            // References marked update-only are skipped on a new installation; every other
            // reference is downloaded.
            if (mapReference.isUpdateOnly() && context.isNewInstallation()) {
                return false;
            }
            return true;
        }

        public override bool isRunOnce() {
            return true;
        }

        /// <summary>
        /// Only the first target path from getFileUrls is used. An unfinished download throws,
        /// which ends the loop in executeStep, so the references after it are skipped; runStep then
        /// logs the exception.
        /// </summary>
        public virtual void downloadAndAddOneOnlineMap(ReceivedUrl url) {
            string dir = Application.getInstance().getDirectory("temp");
            string[] localFullFile = url.getFileUrls(dir);
            var downloader = new HttpFileDownloader(url.getHttpUrl(), localFullFile[0], true);
            downloader.process();

            if (!downloader.isFinished()) {
                throw new RuntimeException("Download '" + url + "' failed!");
            }

            // The handler receives the local file path rather than the web URL, with
            // setPreventOpenMap(true).
            new OmapFileReceivedHandler().handleUrl(null, new ReceivedUrl(localFullFile[0]).setPreventOpenMap(true), null);
        }

    }
}
