/*
 * Loads properties into a MyHashtable and stores one named PropertyEntry.
 */
using shared.valderen.util;

namespace pelvabex.util.property {
    public interface IPropertyStorage {
        void loadProperties(MyHashtable props);

        void storeProperty(MyHashtable allProps, string name, PropertyEntry property);
    }
}
