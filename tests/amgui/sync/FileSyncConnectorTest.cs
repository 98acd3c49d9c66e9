/*
 * Manual check that starts a connector on the real track folder and keeps the thread alive for
 * 300000 ms, five minutes, so changes made there by hand get handled.
 */
using amgui.sync;
using j2me;
using NUnit.Framework;

namespace amgui.sync
{
    public class FileSyncConnectorTest
    {
        [Test, Explicit("manual: watches the track folder for five minutes")]
        public void watchesTheTrackFolderForFiveMinutes()
        {
            J2meApplicationContext.init();
            FileSyncConnector connector = new FileSyncConnector(J2meApplicationContext.get());
            connector.start();
            java.lang.Thread.sleep(300000);
            System.Console.WriteLine("Done");
        }
    }
}
