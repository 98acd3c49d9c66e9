/*
 * Looks up a named external resource and returns it as an InputStream.
 */
using java.io;

namespace shared.valderen.tour {
    public interface IExternalResourceProvider {
        InputStream getExternalResourceAsStream(string name);
    }

}
