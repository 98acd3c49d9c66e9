/*
 * Exposes a string form through getString.
 */
namespace shared.valderen.web {
    public interface ConvertibleToString {
        string getString();
    }
}
