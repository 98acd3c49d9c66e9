/*
 * Imports any received file as a track: the file is copied into the tracks directory, loaded, and
 * opened in the track app. canHandle accepts every URL, so this handler catches whatever no
 * earlier handler claims. For ".txt" files the first line picks the extension: a line containing
 * "[track]" keeps ".trk", and anything else becomes ".gpx". Failures are logged without UI.
 */
using System;
using shared.valderen.web;
using shared.valderen.util;
using shared.valderen.io;
using pelvabex.apps.common;
using shared.valderen.track;
using valderen.io;
using shared.valderen.lang;
using pelvabex.io;
using Exception = System.Exception;

namespace pelvabex.apps.navBrowser
{
    /**
     * handling for files.
     *
     * @version $Revision$
     */
    public class FileReceivedHandler : java.lang.ObjectJava, IReceivedUrlHandler
    {
        public const string TrackStartToken = ("[track]");

        public FileReceivedHandler()
        {
        }

        public virtual bool canHandle(ReceivedUrl receivedUrl)
        {
            return true;
        }

        public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, IAction1<string> errorHandler)
        {
            string path = receivedUrl.getUrl();
            // A null path is ignored and nothing is logged.
            if (path == null) return;

            try
            {
                // Open file
                string trackDir = Application.getInstance().getDirectory("tracks");
                string destinationFile = StringHelper.combinePath(trackDir, FileIo.getFileFromPath(path));
                if (FileIo.getExt(path).Equals(".txt"))
                {
                    // Example: "route.txt" whose first line lacks "[track]" is stored as
                    // "route.gpx" in the tracks directory.
                    destinationFile = StringHelper.combinePath(trackDir, FileIo.getFileFromPathNoExt(path) + FileReceivedHandler.guessExtension(path));
                }

                Application.getInstance().getMap().enableReticle(false);
                // The path returned by the copy is the one loaded, so the track opens from
                // whatever file name the copy reports.
                destinationFile = FileIo.copyFileChecked(path, destinationFile);
                Track track = Track.loadTrack(TrackParameterFactory.getInstance().getParameters(), destinationFile);
                Application.getInstance().getTrack().openTrackApp(track, false, OpenTrackReason.ByUserDirectly);
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("#fileReceived", e);
            }
        }

        public static string guessExtension(string file)
        {
            // A one-element array serves as an out value, holding the ".trk" default until the
            // reader overwrites it.
            string[] ext = new string[] { ".trk" };
            new FileReceivedHandler.DetectTrackFormatIo(file, ext).process();
            return ext[0];
        }

        public class DetectTrackFormatIo: FileIo
        {
            string[] ext;
            public DetectTrackFormatIo(string p0, string[] ext): base(p0) { this.ext = ext; }
            public DetectTrackFormatIo(string p0, int p1, string[] ext): base(p0, p1) { this.ext = ext; }
            public DetectTrackFormatIo(string p0, int p1, int p2, string[] ext): base(p0, p1, p2) { this.ext = ext; }
            public DetectTrackFormatIo(string p0, int p1, object p2, string[] ext): base(p0, p1, p2) { this.ext = ext; }
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                BufferedReader2 reader = new BufferedReader2(istream);
                // Only the first line is read and trimmed; containing the token anywhere keeps the
                // default extension.
                if (!reader.readLine().trim().contains(FileReceivedHandler.TrackStartToken))
                {
                    ext[0] = ".gpx";
                }
            }
        }

        public class FileIo__2: FileIo
        {
            string[] ext;
            public FileIo__2(string p0, string[] ext): base(p0) { this.ext = ext; }
            public FileIo__2(string p0, int p1, string[] ext): base(p0, p1) { this.ext = ext; }
            public FileIo__2(string p0, int p1, int p2, string[] ext): base(p0, p1, p2) { this.ext = ext; }
            public FileIo__2(string p0, int p1, object p2, string[] ext): base(p0, p1, p2) { this.ext = ext; }
            /// <summary>
            /// Same first-line test as DetectTrackFormatIo, writing ".gpx" into the shared slot
            /// when the token is missing.
            /// </summary>
            public override void process(java.io.InputStream istream, java.io.OutputStream ostream, object context)
            {
                BufferedReader2 reader = new BufferedReader2(istream);
                if (!reader.readLine().trim().contains(FileReceivedHandler.TrackStartToken))
                {
                    ext[0] = ".gpx";
                }
            }
        }
    }
}
