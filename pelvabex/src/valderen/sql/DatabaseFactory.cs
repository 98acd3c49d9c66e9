/*
 * Gives IDatabaseFactory callers one shared instance that opens each database by passing the name
 * and writeable flag to Database.openOrCreate.
 */
using shared.valderen.sql;

namespace valderen.sql {
	public class DatabaseFactory : IDatabaseFactory {
			public static DatabaseFactory Instance = new DatabaseFactory();

			private DatabaseFactory() {
			}

			public IDatabase openDatabase(string dbFilename, bool writeable) {
				return Database.openOrCreate(dbFilename, writeable);
			}
	}
}
