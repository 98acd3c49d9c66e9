/*
 * Receives POIs during an import, with the import bracketed by beginImport and endImport calls.
 */
using valderen.mapobject;

namespace shared.valderen.mapobject.importer {
    public interface IImportHandler {

        void beginImport();

        void importPoi(Poi poi);

        void endImport();
    }
}
