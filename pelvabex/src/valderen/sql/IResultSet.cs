/*
 * Closeable cursor over query rows that moves forward or back and reads columns by index as
 * string, int, long, double or bytes.
 */
using valderen.util;


namespace valderen.sql {

	public interface IResultSet : ICloseable {

		int getColumnCount();

		string getString(int colIdx);

		int getInt(int colIdx);

		long getLong(int colIdx);

		double getDouble(int colIdx);

		byte[] getBytes(int colIdx);

		bool moveNext();

		bool moveToPrevious();

		string[] getColumnNames();

	}

}
