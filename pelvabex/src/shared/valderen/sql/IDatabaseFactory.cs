/*
 * Opens an IDatabase for a file name, either read-only or writeable.
 */
using System;

namespace shared.valderen.sql {
    public interface IDatabaseFactory {

        IDatabase openDatabase(String dbFilename, bool writeable);
    }
}
