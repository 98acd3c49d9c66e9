/*
 * Callback contract that receives an InputStream to process and returns nothing to the caller.
 */
using java.io;

namespace shared.valderen.io {
    public interface IInputStreamProcessor {

        void process(InputStream istr);
    }
}
