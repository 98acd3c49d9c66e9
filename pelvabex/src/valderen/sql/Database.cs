/*
 * The CRUD helpers build SQL text with numbered @p parameters and run it through command(), which
 * refuses a closed connection and attaches whatever transaction is open. Queries copy their rows
 * into MyResultSet before the reader is disposed. Closing the database rolls back any open
 * transaction before closing the connection.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using shared.valderen.sql;
using shared.valderen.util;

namespace valderen.sql {

	/// <summary>
	/// An SQLite database file (through Mono.Data.Sqlite) behind IDatabase. Queries read all rows
	/// at once, so a result set can move back as well as forth and outlives the command.
	/// Transactions nest: only the outermost endTransaction commits, and only if every level ended
	/// with success.
	/// </summary>
	public class Database : IDatabase, ICloseable {

			/// <summary>
			/// The constructor copies the column names and every row from the reader, so the reader
			/// can be disposed as soon as construction returns. Reading starts before the first
			/// row, so moveNext must be called before any getter.
			/// </summary>
			private class MyResultSet : IResultSet, ICloseable, IDisposable {
					private readonly string[] mColumnNames;
					private readonly List<object[]> mRows;
					/// <summary>
					/// Ranges from -1 (before the first row) to mRows.Count (past the last row);
					/// value() accepts only positions in between.
					/// </summary>
					private int mPos = -1;

					public MyResultSet(SqliteDataReader reader) {
						mColumnNames = new string[reader.FieldCount];
						for (int i = 0; i < mColumnNames.Length; i++) {
							mColumnNames[i] = reader.GetName(i);
						}
						mRows = new List<object[]>();
						while (reader.Read()) {
							object[] row = new object[mColumnNames.Length];
							// SQL NULL arrives as DBNull here and is turned into null by value().
							reader.GetValues(row);
							mRows.Add(row);
						}
					}

					// ICloseable
					public void close() {
						Dispose();
					}

					// IDisposable
					public void Dispose() {
						// After this, moveNext returns false and every getter throws, because no
						// row is left to point at.
						mRows.Clear();
					}

					// IResultSet
					public int getColumnCount() {
						return mColumnNames.Length;
					}

					public string[] getColumnNames() {
						return mColumnNames;
					}

					/// <summary>
					/// Callers ask for getTableIndexOffset() + n, and the offset here is 0, so
					/// colIdx counts columns from 1.
					/// </summary>
					private object value(int colIdx) {
						// This throws both before the first moveNext and after moveNext has run
						// past the end.
						if (mPos < 0 || mPos >= mRows.Count) {
							throw new InvalidOperationException("no current row");
						}
						object o = mRows[mPos][colIdx - 1];
						return o is DBNull ? null : o;
					}

					// IResultSet
					public string getString(int colIdx) {
						object o = value(colIdx);
						if (o == null) {
							return null;
						}
						if (o is byte[]) {
							// Blobs are decoded as UTF-8 text.
							return System.Text.Encoding.UTF8.GetString((byte[])o);
						}
						if (o is double) {
							// The round-trip format with the invariant culture gives "0.1" for
							// 0.1, even where the local culture writes a decimal comma.
							return ((double)o).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
						}
						return Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
					}

					public int getInt(int colIdx) {
						// The cast keeps only the low 32 bits, so a stored 4294967297 reads as 1.
						return (int)getLong(colIdx);
					}

					public long getLong(int colIdx) {
						object o = value(colIdx);
						if (o == null) {
							return 0;
						}
						if (o is string) {
							long l;
							// Text that does not parse as a whole number gives 0: "42" gives 42,
							// but "12abc" and "1.5" give 0.
							return long.TryParse((string)o, out l) ? l : 0;
						}
						// Convert.ToInt64 rounds real values to the nearest integer, so 2.7 reads
						// as 3.
						return Convert.ToInt64(o, System.Globalization.CultureInfo.InvariantCulture);
					}

					public double getDouble(int colIdx) {
						object o = value(colIdx);
						if (o == null) {
							return 0;
						}
						if (o is string) {
							double d;
							// Parsing uses the invariant culture, so "1.5e3" gives 1500;
							// unparsable text gives 0.
							return double.TryParse((string)o, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0;
						}
						return Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture);
					}

					public byte[] getBytes(int colIdx) {
						object o = value(colIdx);
						if (o == null || o is byte[]) {
							return (byte[])o;
						}
						// Non-blob values go through getString and are then encoded, so the
						// integer 42 becomes the UTF-8 bytes of "42".
						return System.Text.Encoding.UTF8.GetBytes(getString(colIdx));
					}

					public bool moveNext() {
						// mPos stops at Count, so repeated calls past the end keep returning
						// false. With 2 rows, mPos goes 0, 1, 2 (false), and a following
						// moveToPrevious returns to row 1.
						if (mPos < mRows.Count) {
							mPos++;
						}
						return mPos < mRows.Count;
					}

					public bool moveToPrevious() {
						if (mPos >= 0) {
							mPos--;
						}
						return mPos >= 0;
					}
			}

			public static int TABLE_INDEX_OFFSET = -1;

			private readonly string mDbFilename;
			private SqliteConnection mConnection;
			private SqliteTransaction mTransaction;
			/// <summary>
			/// Counts beginTransaction calls not yet matched by endTransaction; only the step from
			/// 0 to 1 opens a SqliteTransaction.
			/// </summary>
			private int mTransactionDepth;
			/// <summary>
			/// Once any level ends without success, this stays set until the outermost
			/// endTransaction decides between commit and rollback.
			/// </summary>
			private bool mTransactionFailed;

			private Database(string dbFilename, SqliteConnection connection) {
				mDbFilename = dbFilename;
				mConnection = connection;
			}

			/// <summary>
			/// fileUrl may be a plain path or a file:/// url. A writeable database is created if the
			/// file is missing; a read-only one must exist.
			/// </summary>
			public static Database openOrCreate(string fileUrl, bool writeable) {
				string path = fileUrl;
				if (path.StartsWith("file:///")) {
					path = path.Substring("file:///".Length);
					// "file:///C:/x" names a drive path, "file:///home/x" an absolute Unix one.
					if (!(path.Length > 1 && path[1] == ':')) {
						path = "/" + path;
					}
				}
				// The check runs before any connection is made, so a missing read-only database
				// fails with FileNotFoundException that carries the resolved path.
				if (!writeable && !System.IO.File.Exists(path)) {
					throw new System.IO.FileNotFoundException("no database " + path, path);
				}
				SqliteConnectionStringBuilder csb = new SqliteConnectionStringBuilder();
				csb.DataSource = path;
				csb.ReadOnly = !writeable;
				SqliteConnection connection = new SqliteConnection(csb.ToString());
				connection.Open();
				return new Database(path, connection);
			}

			private SqliteCommand command(string sqlStatement) {
				if (mConnection == null) {
					throw new InvalidOperationException("database " + mDbFilename + " is closed");
				}
				SqliteCommand cmd = mConnection.CreateCommand();
				cmd.CommandText = sqlStatement;
				// Statements issued between beginTransaction and the outermost endTransaction join
				// the open transaction; at other times mTransaction is null.
				cmd.Transaction = mTransaction;
				return cmd;
			}

			// IDatabase
			public IResultSet sqlQuery(string sqlStatement) {
				// This does the same as executeQuery.
				return executeQuery(sqlStatement);
			}

			public string getDbFilename() {
				return mDbFilename;
			}

			public void executeSql(string sqlStatement) {
				using (SqliteCommand cmd = command(sqlStatement)) {
					cmd.ExecuteNonQuery();
				}
			}

			public void beginTransaction() {
				// Only the outermost call opens the transaction and clears the failure flag;
				// nested calls only raise the depth.
				if (mTransactionDepth == 0) {
					mTransaction = mConnection.BeginTransaction();
					mTransactionFailed = false;
				}
				mTransactionDepth++;
			}

			public void endTransaction(bool success) {
				// An endTransaction without a matching begin is ignored.
				if (mTransactionDepth == 0) {
					return;
				}
				if (!success) {
					mTransactionFailed = true;
				}
				mTransactionDepth--;
				// Example: begin, begin, end(false), end(true) takes the depth from 2 to 1 to 0,
				// and because of the earlier false the whole transaction is rolled back.
				if (mTransactionDepth == 0) {
					SqliteTransaction t = mTransaction;
					// The field is cleared before Commit or Rollback, so commands created later
					// run outside any transaction even if the commit throws.
					mTransaction = null;
					if (mTransactionFailed) {
						t.Rollback();
					} else {
						t.Commit();
					}
					t.Dispose();
				}
			}

			public bool isOpen() {
				return mConnection != null;
			}

			public IResultSet executeQuery(string sqlStatement) {
				using (SqliteCommand cmd = command(sqlStatement))
				using (SqliteDataReader reader = cmd.ExecuteReader()) {
					// The rows are fully read inside the constructor before the using blocks
					// dispose the reader and the command.
					return new MyResultSet(reader);
				}
			}

			public int executeUpdate(string sqlStatement) {
				using (SqliteCommand cmd = command(sqlStatement)) {
					return cmd.ExecuteNonQuery();
				}
			}

			private static object dbValue(object o) {
				return o ?? DBNull.Value;
			}

			/// <summary>
			/// Returns the new row's rowid.
			/// </summary>
			public int insert(string table, IContentValues values) {
				// The key order is captured once, so that column i and parameter @pi stay paired
				// in both loops below.
				List<string> cols = new List<string>();
				foreach (string key in values.keySet()) {
					cols.Add(key);
				}
				System.Text.StringBuilder sql = new System.Text.StringBuilder("INSERT INTO " + table + " (");
				System.Text.StringBuilder vals = new System.Text.StringBuilder(") VALUES (");
				for (int i = 0; i < cols.Count; i++) {
					sql.Append(i > 0 ? ", " : "").Append(cols[i]);
					// With the keys name and age, this builds "INSERT INTO t (name, age) VALUES
					// (@p0, @p1)".
					vals.Append(i > 0 ? ", " : "").Append("@p" + i);
				}
				using (SqliteCommand cmd = command(sql.ToString() + vals.ToString() + ")")) {
					for (int i = 0; i < cols.Count; i++) {
						// null values are bound as DBNull, which stores SQL NULL.
						cmd.Parameters.AddWithValue("@p" + i, dbValue(values.get(cols[i])));
					}
					cmd.ExecuteNonQuery();
				}
				using (SqliteCommand cmd = command("SELECT last_insert_rowid()")) {
					// Convert.ToInt32 throws OverflowException when the rowid exceeds the int
					// range.
					return Convert.ToInt32(cmd.ExecuteScalar());
				}
			}

			/// <summary>
			/// Sets the given columns on the rows matching whereClause (empty: all rows), whose '?'
			/// marks take whereArgs in order. Returns the number of rows changed.
			/// </summary>
			public int update(string table, IContentValues values, string whereClause, string[] whereArgs) {
				System.Text.StringBuilder sql = new System.Text.StringBuilder("UPDATE " + table + " SET ");
				List<object> args = new List<object>();
				foreach (string key in values.keySet()) {
					// The SET values take parameters @p0 upward, and the where arguments continue
					// the same numbering.
					sql.Append(args.Count > 0 ? ", " : "").Append(key).Append(" = @p" + args.Count);
					args.Add(values.get(key));
				}
				if (whereClause != null && whereClause.Length > 0) {
					sql.Append(" WHERE ");
					int argIdx = 0;
					// With values {a}, the where clause "x=? AND y=?" and the arguments ["1","2"],
					// the statement becomes "UPDATE t SET a = @p0 WHERE x=@p1 AND y=@p2". A '?'
					// beyond the end of whereArgs stays in the SQL as written.
					foreach (char c in whereClause) {
						if (c == '?' && whereArgs != null && argIdx < whereArgs.Length) {
							sql.Append("@p" + args.Count);
							args.Add(whereArgs[argIdx++]);
						} else {
							sql.Append(c);
						}
					}
				}
				using (SqliteCommand cmd = command(sql.ToString())) {
					for (int i = 0; i < args.Count; i++) {
						cmd.Parameters.AddWithValue("@p" + i, dbValue(args[i]));
					}
					return cmd.ExecuteNonQuery();
				}
			}

			public int updateWithId(string table, IContentValues values, string uuid) {
				// Matches rows on an ID column equal to the uuid.
				return update(table, values, "ID=?", new string[] { uuid });
			}

			public void delete(string table, string whereClause, string[] whereArgs) {
				// Builds the delete statement, then hands it to executeSql.
				executeSql(SqlHelper.deleteStatement(table, SqlHelper.whereFragment(whereClause, whereArgs)));
			}

			// ICloseable
			public void close() {
				if (mConnection != null) {
					// An open transaction is rolled back whatever its depth, and the depth is
					// reset; the failure flag is reset by the next outermost beginTransaction.
					if (mTransaction != null) {
						mTransaction.Rollback();
						mTransaction = null;
						mTransactionDepth = 0;
					}
					mConnection.Close();
					mConnection.Dispose();
					mConnection = null;
				}
			}

			// IDatabase
			public int getTableIndexOffset() {
				// An offset of 0 pairs with the 1-based column index in MyResultSet.value.
				return 0;
			}
	}
}
