/*
 * Track menu operation, offered for open and current tracks, that hands the track's file path to
 * the platform share service. isSupported is false when no share service exists, and
 * executeOperation fails early on a missing application, track, path or service.
 */
using shared.valderen.util;
using pelvabex.track.operation;
using pelvabex.apps.common;
using pelvabex.gui;
using System.Windows.Forms;
using shared.valderen.track.importexport;
using pelvabex.track;
using shared.valderen.lang;
using shared.valderen.services;
using platform.services;

namespace pelvabex.track.operation.impl
{
    public class SendTrackTo : ATrackOperation
    {
        public SendTrackTo() : base(HelpInfo.HelpTrackOperations_SendTo, TrackOperationVisibility.OpenTrackMenu, TrackOperationVisibility.CurrentTrackMenu)
        {
        }

        public override void executeOperation(IApplication app, TrackNameOrTrack track)
        {
            ObjectCheck.requireNonNull(app, "Application must not be null!");
            ObjectCheck.requireNonNull(track, "Track must not be null!");
            ObjectCheck.requireNonNull(track.getTrackPath(), "Track path must not be null!");
            ObjectCheck.requireNonNull(ServiceManager.me().getShareContentService(), "Sharing service must not be null!");

            // Only the file path is shared; the track data itself is not read here.
            ServiceManager.me().getShareContentService().share(new SharedContent(track.getTrackPath()));
        }

        public override bool isSupported()
        {
            return ServiceManager.me().getShareContentService() != null;
        }
    }

}
