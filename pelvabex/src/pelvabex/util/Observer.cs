using java.lang;
using pelvabex.history;

namespace pelvabex.util {
    /**
     * Subclass this class if you want to be informed about other Observables.
     */
    public interface Observer {
        /// <summary>
        /// update gets the observable and an argument.
        /// </summary>
        void update(Observable o, object arg);
    }
}
