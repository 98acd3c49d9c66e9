/*
 * Sets a named debug property to a value of any object type.
 */
namespace pelvabex.util {
    public interface IDbgComponent {
        void dbgSetProperty(string property_name, object property_value);
    }
}
