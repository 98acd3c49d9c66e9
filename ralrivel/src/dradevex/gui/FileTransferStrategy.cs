/*
 * Supplies transfer roots whose local side is the PC working directory; no remote root is given,
 * and the base receives null.
 */
namespace dradevex.gui
{
    public class FileTransferStrategy : TrackTransferStrategy
    {
        public FileTransferStrategy()
            : base(null)
        { }

        public override string getLocalRoot()
        {
            return ApemapDirectories.Pc.Working.Dir;
        }

        public override string getRemoteRoot()
        {
            return null;
        }
    }
}
