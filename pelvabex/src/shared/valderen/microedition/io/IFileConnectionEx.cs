/*
 * File connection extension that lets callers set the last-modified timestamp.
 */
using java.lang;
using java.io;

namespace shared.valderen.microedition.io {
    public interface IFileConnectionEx {

       void setLastModified(long timestamp);
    }
}
