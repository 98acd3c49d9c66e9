/*
 * Holds flag constants, each a distinct single bit, so several can be combined with bitwise OR and
 * tested with AND.
 */
using java.lang;

namespace shared.valderen.microedition.lcdui
{
    public class IListExImpl
    {
        public const int SEARCH = 0x00000100;
        public const int ALLOW_CHANGE_VIEW = 0x00000080;
        public const int WITH_MENU = 0x00000040;
        public const int HIDEABLE = 0x00000020;
        public const int WIDGET = 0x00000010;
        public const int EXPAND = 0x00000002;
    }
}
