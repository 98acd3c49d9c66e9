using java.lang;
using shared.valderen.util;
using javax.microedition.lcdui;

namespace shared.valderen.uidatasource {
    /** note : the file is split, the runnable is in another file */
    public interface IFillable<T> where T: class {

        /// <summary>
        /// Sets the ticker shown while the target is filled.
        /// </summary>
        void setTicker(Ticker ticker);

        /// <summary>
        /// Replaces the shown elements with this list.
        /// </summary>
        void fill(VectorNS<T> elements);
    }
}
