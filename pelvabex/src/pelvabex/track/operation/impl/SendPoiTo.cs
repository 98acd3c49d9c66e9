/*
 * Shares a single point of interest: it packs the point into a new track, writes that track as a
 * GPX file in the tracks directory, and passes the file to SendTrackTo. executeOperation starts a
 * progress ticker and hands a SendPoiTask to Executor. The task's init builds and saves the track
 * and records the file path in trackFile. Its show reads that path, stops the ticker, logs an
 * error or starts the share, and then calls finished.
 */
using System;
using shared.valderen.util;
using pelvabex.track.operation;
using pelvabex.apps.common;
using pelvabex.gui;
using System.Windows.Forms;
using shared.valderen.track.importexport;
using pelvabex.track;
using shared.valderen.lang;
using shared.valderen.services;
using shared.valderen.mapobject;
using shared.valderen.track;
using shared.valderen.io;
using pelvabex.io;
using pelvabex.util;

namespace pelvabex.track.operation.impl
{
    public class SendPoiTo : java.lang.ObjectJava
    {
        public String trackFile;

        public virtual void executeOperation(IApplication app, Poi poi)
        {
            // The nested task keeps this reference so it can write trackFile and call back into
            // the operation.
            // The progress ticker is turned off again in SendPoiTask.show, which runs on both the
            // success and the error path.
            showProgress(true);

            Executor.exec(new SendPoiTask(app, poi, this));
        }

        public class SendPoiTask : UITask
        {
            /// <summary>
            /// Both constructors only store the application, the point and the owning operation;
            /// the second also passes its flag to the UITask base.
            /// </summary>
            public SendPoiTask(IApplication app, Poi poi, SendPoiTo This_xx_SendPoiTo_0)
            {
                this.app = app;
                this.poi = poi;
                this.This_xx_SendPoiTo_0 = This_xx_SendPoiTo_0;
            }

            public SendPoiTask(bool p0, IApplication app, Poi poi, SendPoiTo This_xx_SendPoiTo_0) : base(p0)
            {
                this.app = app;
                this.poi = poi;
                this.This_xx_SendPoiTo_0 = This_xx_SendPoiTo_0;
            }

            private IApplication app;
            private Poi poi;
            private SendPoiTo This_xx_SendPoiTo_0;

            public override void init()
            {
                ObjectCheck.requireNonNull(app, "Application must not be null!");
                ObjectCheck.requireNonNull(poi, "Poi must not be null!");

                // toTrack is virtual, so a subclass can change how the point becomes a track; a
                // null result ends here with an error.
                Track track = This_xx_SendPoiTo_0.toTrack(app, poi);
                ObjectCheck.requireNonNull(track, "TrackData must not be null!");

                String top = app.getDirectory("tracks");
                // Every call writes to the same file name in the tracks directory.
                This_xx_SendPoiTo_0.trackFile = FileIo.combinePath(top, "poi.gpx");

                // The track name holds the full target path, the same path that show later passes
                // on for sharing.
                track.setName(This_xx_SendPoiTo_0.trackFile);

                new TrackExporterGpx().saveGPX(track);
            }
            public override void show()
            {
                try
                {
                    This_xx_SendPoiTo_0.showProgress(false);

                    // mErr holds a failure from init; in that case no share is started.
                    if (mErr != null)
                    {
                        Log.logError(mErr.getMessage());
                    }
                    else
                    {
                        new SendTrackTo().executeOperation(app, new TrackNameOrTrack(This_xx_SendPoiTo_0.trackFile));
                    }

                }
                catch (Exception err)
                {
                    Log.logError(err.getMessage());
                }
                finally
                {
                    // finished runs even when logging or sharing throws, with init's error or
                    // null.
                    This_xx_SendPoiTo_0.finished(mErr);
                }
            }
        }

        public virtual void showProgress(Boolean f)
        {
            if (f)
            {
                GuiMaster.startProgressAnimationTicker(true, StringTable.mTrackDlg_StoreAsGPXProg);
            }
            else
            {
                GuiMaster.startProgressAnimationTicker(false, StringTable.mTrackDlg_StoreAsGPXProg);
            }
        }

        public virtual void finished(Exception err)
        {
        }

        public virtual Track toTrack(IApplication app, Poi poi)
        {
            // Builds a track with default parameters and an empty name that holds only the given
            // point.
            Track track = new Track(TrackParameterFactory.getInstance().getParameters(), "");
            track.addOrUpdatePoi(poi);
            return track;
        }
    }

}
