/*
 * Track menu operation, offered for open and current tracks, that opens the platform mail composer
 * with the track file attached. It reports itself unsupported when no mail service exists, and
 * executeOperation fails early on a missing application, track, path or service.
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
using platform.services;

namespace pelvabex.track.operation.impl
{
    public class SendTrackViaEmail : ATrackOperation
    {
        public SendTrackViaEmail() : base(HelpInfo.HelpTrackOperations_SendViaEmail, TrackOperationVisibility.OpenTrackMenu, TrackOperationVisibility.CurrentTrackMenu)
        {
        }

        public override void executeOperation(IApplication app, TrackNameOrTrack track)
        {
            ObjectCheck.requireNonNull(app, "Application must not be null!");
            ObjectCheck.requireNonNull(track, "Track must not be null!");
            ObjectCheck.requireNonNull(track.getTrackPath(), "Track path must not be null!");
            ObjectCheck.requireNonNull(ServiceManager.me().getMailService(), "Mail service must not be null!");

            // The mail has one empty recipient entry, a fixed subject, a body naming the track and
            // the track file as its only attachment; the first two arguments are passed as null.
            ServiceManager.me().getMailService().sendEmailUi(null, null, new String[] { "" }, "ape@map Track", "Track: " + track.getTrackName(), new String[] { track.getTrackPath() });
        }

        public override bool isSupported()
        {
            return ServiceManager.me().getMailService() != null;
        }
    }

}
