/*
 * Converts a string into a value of an unspecified object type.
 */
namespace shared.valderen.util {
    public interface IString2ValueConverter {

       object convertFromString(string value);
    }
}
