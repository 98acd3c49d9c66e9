/*
 * Popup form listing incomplete downloads, filled by a data source that receives the form as its
 * IFillable target. Each row shows the download name and a delete button, plus a resume button
 * when the download has properties. Deleting runs as a background UITask: init deletes the
 * download and removes it from the form's list, then show clears the busy ticker and rebuilds the
 * rows from that list. Resuming hands the download's original URL to the application as an
 * incoming URL, with a callback that asks the data source to refresh the form afterwards.
 */
namespace pelvabex.download {
    using java.lang;
    using pelvabex.apps.common;
    using pelvabex.gui;
    using javax.microedition.lcdui;
    using shared.valderen.lang;
    using shared.valderen.uidatasource;
    using shared.valderen.util;
    using shared.valderen.web;
    using shared.valderen.microedition.lcdui;

    public class IncompleteDownloadView:Form,IFillable<IncompleteDownload> {

        /// <summary>
        /// Colour values packed in an int; createItem uses ColorAppleRed as the delete button's
        /// background.
        /// </summary>
        public const int ColorAppleRed = unchecked((int)0xFFFF0800);
        public const int ColorAppleGreen = unchecked((int)0xFF5BC236);
        public const int ColorAppleOrange = unchecked((int)0xFFFFCC00);

        /// <summary>
        /// Source that refills the form: it is called in the constructor and again after a resumed
        /// URL is processed.
        /// </summary>
        public IUiDataSource<IncompleteDownload> dataSource;
        /// <summary>
        /// The list last given to fill; the delete task removes entries from it and refills the
        /// form from it without asking the data source.
        /// </summary>
        public VectorNS<IncompleteDownload> downloads;


        public IncompleteDownloadView(IApplication application, IUiDataSource<IncompleteDownload> datasource)
            : base(StringTable.mIncompleteDownloadsTitle, VisualisationMode.DisplayAsPopup) {

            // The ticker doubles as the busy flag of deleteDownloadAsync, so it must start cleared
            // or deletes would be ignored.
            this.setTicker(null);
            this.dataSource = datasource;
            this.application = application;
            this.addCommand(GuiMaster.BACK_CMD);
            this.setCommandListener(
                new CloseCommandListener(this));
            // Runs last, after the commands and listener are set, so the form is fully set up when
            // the data source fills it.
            datasource.refresh(this);
        }

        /// <summary>
        /// Replaces every item: old rows are deleted, an empty list shows a not-found message, then
        /// one row per download is appended in list order.
        /// </summary>
        public virtual void fill(VectorNS<IncompleteDownload> incompleteDownloads) {
            downloads = incompleteDownloads;
            deleteAll();
            if (incompleteDownloads.size() == 0) {
                this.append(StringTable.mIncompleteDownloadsNoFound);
            }
            foreach (IncompleteDownload incompleteDownload in incompleteDownloads) {
                this.append(createItem(incompleteDownload));
            }
        }

        /// <summary>
        /// Row layout with weights 99, 1 and 1 gives the name nearly all the width.
        /// </summary>
        public virtual Item createItem(IncompleteDownload incompleteDownload) {
            StringItem nameItem = new StringItem("", incompleteDownload.getName());


            SimpleButton deleteBtn = new DeleteButton("X", incompleteDownload, this);
            deleteBtn.setItemBackgroundColor(IncompleteDownloadView.ColorAppleRed);
            SimpleButton resumeBtn = new ResumeButton(">>", incompleteDownload, this);

            // The resume slot is null when the download has no properties, the same case in which
            // ResumeButton.onClick would do nothing.
            return new HorizontalGrouper(new[]{
                        new GrouperItem(nameItem, 99),
                        incompleteDownload.getDownloadProperties() != null ? new GrouperItem(resumeBtn, 1) : null,
                        new GrouperItem(deleteBtn, 1)});
        }

        /// <summary>
        /// Only one delete runs at a time: while the ticker is set, further clicks are ignored
        /// until DeleteDownloadTask.show clears it.
        /// </summary>
        public virtual void deleteDownloadAsync(IncompleteDownload incompleteDownload) {
            if (getTicker() != null) {
                return;
            }
            this.setTicker(new Ticker(StringTable.mDelete + "..."));
            // The task's show step clears the ticker again and refills from downloads once the
            // delete has run.
            pelvabex.util.Executor.exec(
                new DeleteDownloadTask(incompleteDownload, this));
        }

        /// <summary>
        /// The callback is attached before the URL is passed on, so it is in place when the
        /// application marks the URL processed and the list can be refreshed.
        /// </summary>
        public virtual void resumeDownload(ReceivedUrl receivedUrl) {

            receivedUrl.setUrlProcessed(
                new RefreshAfterResumeAction(this, this));
            this.application.simulateIncomingUrl(receivedUrl);
        }

        #region Nested type: DeleteButton

        /// <summary>
        /// Row button that requests an asynchronous delete of its download through the owning view.
        /// </summary>
        public class DeleteButton:SimpleButton {
            private IncompleteDownload incompleteDownload;
            private IncompleteDownloadView This_xx_IncompleteDownloadView_0;

            public DeleteButton(string p0, IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0)
                : base(p0) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public DeleteButton(string p0, string p1, IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0)
                : base(p0, p1) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public override void onClick() {
                This_xx_IncompleteDownloadView_0.deleteDownloadAsync(incompleteDownload);
            }
        }

        #endregion

        #region Nested type: ResumeButton

        /// <summary>
        /// Row button that resumes its download from the original URL stored in its properties.
        /// </summary>
        public class ResumeButton:SimpleButton {
            private IncompleteDownload incompleteDownload;
            private IncompleteDownloadView This_xx_IncompleteDownloadView_0;

            public ResumeButton(string p0, IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0)
                : base(p0) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public ResumeButton(string p0, string p1, IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0)
                : base(p0, p1) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public override void onClick() {
                // Does nothing when the download has no properties.
                if (incompleteDownload.getDownloadProperties() != null) {
                    This_xx_IncompleteDownloadView_0.resumeDownload(incompleteDownload.getDownloadProperties().getOriginalUrl());
                }
            }
        }

        #endregion

        #region Nested type: DeleteDownloadTask

        /// <summary>
        /// Background delete: init does the work and show updates the form, logging mErr when it is
        /// set and refilling in either case.
        /// </summary>
        public class DeleteDownloadTask:UITask {
            private IncompleteDownload incompleteDownload;
            private IncompleteDownloadView This_xx_IncompleteDownloadView_0;

            public DeleteDownloadTask(IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public DeleteDownloadTask(bool p0, IncompleteDownload incompleteDownload, IncompleteDownloadView This_xx_IncompleteDownloadView_0)
                : base(p0) {
                this.incompleteDownload = incompleteDownload;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public override void init() {
                // Waits two seconds before deleting, so the delete ticker stays visible at least
                // that long.
                Thread.sleep(2000);
                incompleteDownload.delete();
                // Removes the entry from the list that show will pass to fill.
                This_xx_IncompleteDownloadView_0.downloads.remove(incompleteDownload);
            }

            public override void show() {
                // Clearing the ticker re-enables deleteDownloadAsync for the next click.
                This_xx_IncompleteDownloadView_0.setTicker(null);
                if (mErr != null) {
                    Log.logError(StringTable.mDelete + " " + incompleteDownload.getName(), mErr);
                }
                This_xx_IncompleteDownloadView_0.fill(This_xx_IncompleteDownloadView_0.downloads);
            }
        }

        #endregion

        #region Nested type: CloseCommandListener

        /// <summary>
        /// Any command on the form, including BACK, hides it.
        /// </summary>
        public class CloseCommandListener:CommandListener {
            private IncompleteDownloadView This_xx_IncompleteDownloadView_0;

            public CloseCommandListener(IncompleteDownloadView This_xx_IncompleteDownloadView_0) {
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public virtual void commandAction(Command c, Displayable d) {
                This_xx_IncompleteDownloadView_0.hideDisplayable();
            }
        }

        #endregion

        #region Nested type: RefreshAfterResumeAction

        /// <summary>
        /// Action run after a resumed URL is processed: apply asks the second view's data source to
        /// refresh the first view, and resumeDownload passes the same view for both.
        /// </summary>
        public class RefreshAfterResumeAction:IAction0 {
            private IncompleteDownloadView This;
            private IncompleteDownloadView This_xx_IncompleteDownloadView_0;

            public RefreshAfterResumeAction(IncompleteDownloadView This, IncompleteDownloadView This_xx_IncompleteDownloadView_0) {
                this.This = This;
                this.This_xx_IncompleteDownloadView_0 = This_xx_IncompleteDownloadView_0;
            }

            public virtual void apply() {
                This_xx_IncompleteDownloadView_0.dataSource.refresh(This);
            }
        }

        #endregion

        /// <summary>
        /// Receives resumed URLs through simulateIncomingUrl.
        /// </summary>
        public IApplication application;
    }
}
