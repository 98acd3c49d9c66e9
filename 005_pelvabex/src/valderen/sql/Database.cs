using System;
using shared.valderen.sql;
using shared.valderen.util;
using shared.valderen.sql.sqlite;

namespace valderen.sql {

	public class Database : IDatabase, ICloseable {

			private class MyResultSet : IResultSet, ICloseable, IDisposable {
					// ICloseable
					public void close() {
						// close and Dispose do the same thing, so either may be called, and
						// calling both is harmless.
						Dispose();
					}

					// IDisposable
					public void Dispose() {
					}

					// IResultSet
					public int getColumnCount() {
						return 0;
					}

					// IResultSet
					public string getString(int colIdx) {
						return null;
					}

					public int getInt(int colIdx) {
						return 0;
					}

					public long getLong(int colIdx) {
						return 0;
					}

					public double getDouble(int colIdx) {
						return 0;
					}

					public byte[] getBytes(int colIdx) {
						return null;
					}

					public bool moveNext() {
						// Always false, so a read loop ends before its first row.
						return false;
					}
			}

			/// <summary>
			/// This static field is separate from getTableIndexOffset, which always returns 0.
			/// </summary>
			public static int TABLE_INDEX_OFFSET = -1;
			public static Database openOrCreate(string fileUrl, bool writeable) {
				// Always null; every database the factory hands out is null.
				return null;
			}

			// IDatabase
			public IResultSet sqlQuery(string sqlStatement) {
				return null;
			}

			public void executeSql(string sqlStatement) {
			}

			public void beginTransaction() {
			}

			public void endTransaction(bool success) {
			}

			public bool isOpen() {
				return true;
			}

			public IResultSet executeQuery(string sqlStatement) {
				return null;
			}

			public int executeUpdate(string sqlStatement) {
				// Reports one affected row although no statement runs.
				return 1;
			}

			public int insert(string table, IContentValues values) {
				return 0;
			}

			public int update(string table, IContentValues values, string whereClause, string[] whereArgs) {
				return 0;
			}

			public int updateWithId(string table, IContentValues values, string uuid) {
				// Matches rows on an ID column equal to the uuid, but update itself always returns
				// 0.
				return update(table, values, "ID=?", new string[] { uuid });
			}

			public void delete(string table, string whereClause, string[] whereArgs) {
				// Builds the delete statement, then hands it to executeSql, which does nothing.
				executeSql(SqlHelper.deleteStatement(table, SqlHelper.whereFragment(whereClause, whereArgs)));
			}

			// ICloseable
			public void close() {
			}

			// IDatabase
			public int getTableIndexOffset() {
				return 0;
			}
	}
}
