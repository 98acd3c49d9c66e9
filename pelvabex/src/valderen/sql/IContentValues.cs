/*
 * Declares a key-value store of column values. It has put overloads for strings, integers of
 * several widths, doubles, booleans and byte arrays, along with explicit nulls, merging in another
 * store, removal, clearing and key lookups. Its typed getters return a string, boxed Java numbers
 * or bytes, and its entries and keys come back as Java sets.
 */
using valderen.microedition.lcdui;
using pelvabex.io;
using java.lang;
using java.util;
using pelvabex.util;

namespace valderen.sql {
	public interface IContentValues {
		void put(string key, string value);

		void putAll(IContentValues other);

		void put(string key, byte value);

		void put(string key, short value);

		void put(string key, int value);

		void put(string key, long value);

		void put(string key, double value);

		void put(string key, bool value);

		void put(string key, byte[] value);

		void putNull(string key);

		int size();

		void remove(string key);

		void clear();

		bool containsKey(string key);

		object get(string key);

		string getAsString(string key);

		Long getAsLong(string key);

		Integer getAsInteger(string key);

		Short getAsShort(string key);

		Float getAsFloat(string key);

		byte[] getAsByteArray(string key);

		Set<MapImpl.Entry<string, object>> valueSet();

		Set<string> keySet();
	}
}
