/*
 * Anything that exposes a name through getName.
 */
namespace shared.valderen.util {
    public interface INamed {

       string getName();
    }
}
