/*
 * Opens a named external resource for tours and returns it as an InputStream.
 */
using pelvabex.util;
using pelvabex.track;
using pelvabex.track.tour;
using valderen.microedition.lcdui;
using java.io;
using java.util;

namespace pelvabex.track.tour {
	public interface IExternalResourceProvider {
		InputStream getExternalResourceAsStream(string name);
	}
}
