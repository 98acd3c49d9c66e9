/*
 * Keeps column values in a dictionary plus a key list that records the order in which keys were
 * first put. The private set method is the only writer for every put overload, putNull and putAll,
 * so mValues and mKeys always hold the same keys. The typed getters all start from get; the
 * numeric ones go through asNumber, which converts with the invariant culture. valueSet and keySet
 * walk mKeys, so they yield keys in first-put order.
 */
using System.Collections.Generic;
using shared.valderen.sql;

namespace android.content
{
    /// <summary>
    /// Column values for an SQL insert or update, as in Android: keys in put order, values kept as
    /// given (string, number, bool, byte[] or null).
    /// </summary>
    public class ContentValues : java.lang.ObjectJava, IContentValues
    {
        public Dictionary<string, object> mValues = new Dictionary<string, object>();
        public List<string> mKeys = new List<string>();

        void set(string key, object value)
        {
            // Only a new key is appended, so there are no duplicates. Putting an existing key
            // replaces its value and keeps its position: put a, put b, put a gives keys [a, b].
            if (!mValues.ContainsKey(key))
                mKeys.Add(key);
            mValues[key] = value;
        }

        public virtual void put(string key, string value) { set(key, value); }
        public virtual void put(string key, byte value) { set(key, value); }
        public virtual void put(string key, short value) { set(key, value); }
        public virtual void put(string key, int value) { set(key, value); }
        public virtual void put(string key, long value) { set(key, value); }
        public virtual void put(string key, double value) { set(key, value); }
        public virtual void put(string key, bool value) { set(key, value); }
        public virtual void put(string key, byte[] value) { set(key, value); }
        public virtual void putNull(string key) { set(key, null); }

        public virtual void putAll(IContentValues other)
        {
            // Each key goes through set, so keys already here keep their place and new ones follow
            // in the order other's keySet yields them.
            foreach (string key in other.keySet())
                set(key, other.get(key));
        }

        public virtual int size()
        {
            return mKeys.Count;
        }

        public virtual void remove(string key)
        {
            // The key list is changed only when the dictionary really held the key; List.Remove
            // scans the list linearly.
            if (mValues.Remove(key))
                mKeys.Remove(key);
        }

        public virtual void clear()
        {
            mValues.Clear();
            mKeys.Clear();
        }

        public virtual bool containsKey(string key)
        {
            return mValues.ContainsKey(key);
        }

        public virtual object get(string key)
        {
            object o;
            // A missing key and a key stored with putNull both answer null; containsKey tells them
            // apart.
            return mValues.TryGetValue(key, out o) ? o : null;
        }

        public virtual string getAsString(string key)
        {
            object o = get(key);
            if (o == null)
                return null;
            // The "R" format gives text that parses back to the same double. Other values use
            // Convert with the invariant culture, so true becomes "True".
            if (o is double)
                return ((double)o).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return System.Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Numbers and numeric strings convert; null for a missing or other value.
        /// </summary>
        double? asNumber(string key)
        {
            object o = get(key);
            try
            {
                // A string that is not a number makes double.Parse throw FormatException, which is
                // caught so the method answers null. A bool converts to 1 or 0.
                if (o is string)
                    return double.Parse((string)o, System.Globalization.CultureInfo.InvariantCulture);
                if (o != null && !(o is byte[]))
                    return System.Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
            }
            return null;
        }

        public virtual java.lang.Long getAsLong(string key)
        {
            double? d = asNumber(key);
            // The cast truncates toward zero: a stored "2.9" gives 2.
            return d == null ? null : new java.lang.Long((long)d.Value);
        }

        public virtual java.lang.Integer getAsInteger(string key)
        {
            double? d = asNumber(key);
            return d == null ? null : new java.lang.Integer((int)d.Value);
        }

        public virtual java.lang.Short getAsShort(string key)
        {
            double? d = asNumber(key);
            return d == null ? null : new java.lang.Short((short)d.Value);
        }

        public virtual java.lang.Float getAsFloat(string key)
        {
            double? d = asNumber(key);
            return d == null ? null : new java.lang.Float((float)d.Value);
        }

        public virtual byte[] getAsByteArray(string key)
        {
            // A stored value that is not a byte array answers null; nothing is converted.
            return get(key) as byte[];
        }

        public virtual java.util.Set<java.util.MapImpl.Entry<string, object>> valueSet()
        {
            // Reading mValues[key] is safe for every key in mKeys because set keeps the two
            // collections in step.
            List<java.util.MapImpl.Entry<string, object>> entries = new List<java.util.MapImpl.Entry<string, object>>();
            foreach (string key in mKeys)
                entries.Add(new java.util.MapImpl.Entry<string, object>(key, mValues[key]));
            return new java.util.EnumerationToSet<java.util.MapImpl.Entry<string, object>>(entries);
        }

        public virtual java.util.Set<string> keySet()
        {
            // The key list is copied, so later puts or removes do not change the set already
            // returned.
            return new java.util.EnumerationToSet<string>(new List<string>(mKeys));
        }
    }
}
