/*
 * Round-trips an object through a string with ToString and fromString.
 */
using java.lang;

namespace pelvabex.util {
    public interface IMySerialize {
        string ToString();

        void fromString(string str);
    }
}
