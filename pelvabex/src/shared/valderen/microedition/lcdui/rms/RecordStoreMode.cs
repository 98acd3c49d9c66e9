/*
 * Storage modes for a record store: default, or kept during uninstall, with or without encryption.
 */
namespace shared.valderen.microedition.lcdui.rms
{
    public enum RecordStoreMode
    {
        DEFAULT,
        KEEP_DURING_UNINTSTALL_ENCRYPTED,
        KEEP_DURING_UNINTSTALL
    }
}
