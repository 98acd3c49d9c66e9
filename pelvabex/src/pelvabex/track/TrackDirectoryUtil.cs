/*
 * Chooses the folder that holds track files from the "use ape dir" integer property. A value of 1
 * selects the application's ape directory for "tracks", and any other value selects the normal
 * one. requestAddTrackFolderRedirect makes the FTP server config map "tracks" to the parent of the
 * ape folder, but only when that folder is in use and its path is not empty.
 */
using java.lang;
using shared.valderen.io;
using shared.valderen.track;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.track
{
    public class TrackDirectoryUtil : java.lang.ObjectJava
    {
        public static string getTracksDir()
        {
            if ((!TrackDirectoryUtil.useApeTrackFolder()))
            {
                return (pelvabex.apps.common.Application.getInstance().getDirectory("tracks"));
            }
            else
            {
                return (pelvabex.apps.common.Application.getInstance().getApeDirectory("tracks"));
            }
        }

        public static void requestAddTrackFolderRedirect(valderen.ftp.server.FtpConfig config)
        {
            if (TrackDirectoryUtil.useApeTrackFolder())
            {
                string dir = pelvabex.apps.common.Application.getInstance().getApeDirectory("tracks");
                if (((dir != null) && (System.StringEx.Length(dir) > 0)))
                {
                    config.addRedirect("tracks", pelvabex.io.FileIo.getParentDirectory(dir));
                }
            }
        }

        public static bool useApeTrackFolder()
        {
            return (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt("use ape dir") == 1);
        }
    }

}
