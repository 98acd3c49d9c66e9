/*
 * Contract for a header that is parsed from an InputStream by read, then queried for info text,
 * URL, icon bytes, size and block count.
 */
using java.io;
using javax.microedition.lcdui;
    using shared.valderen.io;

namespace shared.valderen.io {
    public interface IHeaderMetaInfo {

        bool read(InputStream is2);

        string getInfo();

        string getInfoUrl();

        byte[] getIconData();

        long getSize();

        long getBlockCount();
    }
}
