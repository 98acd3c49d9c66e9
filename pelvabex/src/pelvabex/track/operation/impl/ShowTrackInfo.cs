/*
 * Menu entry for the current track whose title and info text describe the track opened in the
 * application. getName and getInfo ask the application singleton for that track and fall back to
 * the base texts when there is none. executeOperation shows the track's name in an info alert
 * under the file-name caption.
 */
using System;
using System.Windows.Forms;
using shared.valderen.util;
using pelvabex.track.operation;
using pelvabex.apps.common;
using pelvabex.gui;
using shared.valderen.lang;
using shared.valderen.track;

namespace pelvabex.track.operation.impl
{
    public class ShowTrackInfo : ATrackOperation
    {
        public ShowTrackInfo() : base(HelpInfo.HelpTrackOperations_ShowTrackInfo, TrackOperationVisibility.CurrentTrackMenu)
        {
        }

        public override void executeOperation(IApplication app, TrackNameOrTrack track)
        {
            ObjectCheck.requireNonNull(app, "Application must not be null!");
            ObjectCheck.requireNonNull(track, "Track must not be null!");
            // The wrapped track object is required, not only the wrapper around it.
            ObjectCheck.requireNonNull(track.getTack(), "Track must not be null(2)!");

            AlertBox.showInfo2(StringTable.mFileName, track.getTack().getName());
        }

        public override String getName()
        {
            Track track = getOpenedTrack();
            if (track != null)
                return track.getPrintName();

            return base.getName();
        }

        public override String getInfo()
        {
            Track track = getOpenedTrack();
            if (track != null)
                return StringTable.mTrackDlg_StartTime + ": " + track.getPrintStartTime() + ", " + StringTable.mTrackDlg_EndTime + ": " + track.getPrintEndTime();

            return base.getInfo();
        }

        public virtual Track getOpenedTrack()
        {
            var app = pelvabex.apps.common.Application.getInstance();
            // Returns null when there is no application instance, no track component or no opened
            // track.
            return app != null && app.getTrack() != null ? app.getTrack().getOpenedTrackApp() : null;
        }
    }

}
