using System;
using java.lang;

namespace shared.valderen.sql {
    /// <summary>
    /// Column values for insert and update, keyed by column name.
    /// </summary>
    public interface IContentValues {

        /// <summary>
        /// Adds or replaces the value stored under key.
        /// </summary>
        void put(string key, string value);

        /**
        * Adds all values from the passed in ContentValues.
        *
        * @param other the ContentValues from which to copy
        */
        void putAll(IContentValues other);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, byte value);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, short value);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, int value);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, long value);


        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, double value);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, bool value);

        /**
        * Adds a value to the set.
        *
        * @param key the name of the value to put
        * @param value the data for the value to put
        */
        void put(string key, byte[] value);

        /**
        * Adds a null value to the set.
        *
        * @param key the name of the value to make null
        */
        void putNull(string key);

        /**
        * Returns the number of values.
        *
        * @return the number of values
        */
        int size();

        /**
        * Remove a single value.
        *
        * @param key the name of the value to remove
        */
        void remove(string key);

        /**
        * Removes all values.
        */
        void clear();

        /**
        * Returns true if this object has the named value.
        *
        * @param key the value to check for
        * @return {@code true} if the value is present, {@code false} otherwise
        */
        bool containsKey(string key);

        /**
        * Gets a value. Valid value types are {@link String}, {@link Boolean}, and
        * {@link Number} implementations.
        *
        * @param key the value to get
        * @return the data for the value
        */
        object get(string key);

        /**
        * Gets a value and converts it to a String.
        *
        * @param key the value to get
        * @return the String for the value
        */
        string getAsString(string key);

        /**
        * Gets a value and converts it to a Long.
        *
        * @param key the value to get
        * @return the Long value, or null if the value is missing or cannot be converted
        */
        Long getAsLong(string key);

        /**
        * Gets a value and converts it to an Integer.
        *
        * @param key the value to get
        * @return the Integer value, or null if the value is missing or cannot be converted
        */
        Integer getAsInteger(string key);

        /**
        * Gets a value and converts it to a Short.
        *
        * @param key the value to get
        * @return the Short value, or null if the value is missing or cannot be converted
        */
        Short getAsShort(string key);

        /**
        * Gets a value and converts it to a Float.
        *
        * @param key the value to get
        * @return the Float value, or null if the value is missing or cannot be converted
        */
        Float getAsFloat(string key);

        /**
        * Gets a value and converts it to a byte array.
        *
        * @param key the value to get
        * @return the byte[] value, or null is the value is missing or not a byte[]
        */
        byte[] getAsByteArray(string key);

        /**
        * Returns a set of all of the keys and values
        *
        * @return a set of all of the keys and values
        */
        java.util.Set<java.util.MapImpl.Entry<string, object>> valueSet();

        /**
        * Returns a set of all of the keys
        *
        * @return a set of all of the keys
        */
        java.util.Set<string> keySet();
    }
}
