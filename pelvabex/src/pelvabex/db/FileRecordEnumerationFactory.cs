/*
 * Abstract source of record enumerations: a subclass supplies getRecords for a lookup key, while
 * the base only keeps the name given to its constructor and returns it from getName.
 */
namespace pelvabex.db {
    using java.lang;
    using shared.valderen.lang;
    using shared.valderen.util;
    using pelvabex.apps.common;

    public abstract class FileRecordEnumerationFactory:ObjectJava {
        protected FileRecordEnumerationFactory(string name) {
            this.name = name;
        }
        public abstract FileRecordEnumeration getRecords(string key);

        #region Delegated methods

        public virtual string getName() {
            return name;
        }

        #endregion Delegated methods

        public string name;
    }
}
