/*
 * Data source that refreshes an IFillable<T> with elements of type T.
 */
using java.lang;
using shared.valderen.util;
using javax.microedition.lcdui;

namespace shared.valderen.uidatasource {
    public interface IUiDataSource<T> where T: class {

        void refresh(IFillable<T> fillable);
    }
}
