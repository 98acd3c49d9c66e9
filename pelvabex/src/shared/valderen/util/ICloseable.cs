/*
 * Single close method; IDatabase, IResultSet and IMapObjectStore extend it.
 */
namespace shared.valderen.util {
    public interface ICloseable {

        void close();
    }
}
