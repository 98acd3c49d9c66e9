/*
 * Keeps values in mMap and their first-put order in mKeys; put appends a key only when it is new,
 * and remove drops it from both, so the two hold the same keys. toToken walks mKeys, so printing
 * follows that order. Parsing runs JSONTokener.nextValue and takes over the parsed object's map
 * and key list. JSON null is held as the NULL sentinel: has sees it, while getString and the
 * numeric getters reject it. asString, asDouble and toToken are shared with JSONArray, so both
 * convert values alike.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace org.json
{
    /// <summary>
    /// A JSON object as in org.json, read and written through Newtonsoft.Json. Keys keep the order
    /// they were put in. get* throws JSONException for a missing or mistyped value, opt* returns a
    /// default instead. isMapDirty tells whether put or remove changed it since it was made.
    /// </summary>
    public class JSONObject : java.lang.ObjectJava
    {
        /// <summary>
        /// Stands for JSON null, so that a key holding null can be told from a missing key.
        /// </summary>
        public sealed class Null
        {
            public override string ToString()
            {
                return "null";
            }
        }

        /// <summary>
        /// One shared instance, compared by reference in isNull, optString, asString and toToken.
        /// </summary>
        public static readonly object NULL = new Null();

        public Dictionary<string, object> mMap = new Dictionary<string, object>();
        public List<string> mKeys = new List<string>();
        /// <summary>
        /// Both constructors leave it false, so a parsed object starts clean. put, and a remove
        /// that finds its key, set it; only setMapDirty clears it.
        /// </summary>
        public bool mMapDirty;

        public JSONObject()
        {
        }

        public JSONObject(JSONTokener x)
        {
            JSONObject o = x.nextValue() as JSONObject;
            if (o == null)
                throw new JSONException("A JSONObject text must begin with '{'");
            // The parsed object's map and key list are taken over, not copied.
            mMap = o.mMap;
            mKeys = o.mKeys;
        }

        public JSONObject(string source) : this(new JSONTokener(source))
        {
        }

        public virtual bool isMapDirty()
        {
            return mMapDirty;
        }

        public virtual void setMapDirty(bool dirty)
        {
            mMapDirty = dirty;
        }

        public virtual int length()
        {
            // Counts mKeys, which put and remove keep in step with mMap.
            return mKeys.Count;
        }

        public virtual bool has(string key)
        {
            return mMap.ContainsKey(key);
        }

        public virtual bool isNull(string key)
        {
            object o = opt(key);
            // True for a missing key as well as for a key holding NULL.
            return o == null || o == NULL;
        }

        public virtual object opt(string key)
        {
            object o;
            // A null key gives null instead of the exception Dictionary would throw.
            return key != null && mMap.TryGetValue(key, out o) ? o : null;
        }

        public virtual object get(string key)
        {
            object o = opt(key);
            if (o == null)
                throw new JSONException("JSONObject[" + quote(key) + "] not found.");
            return o;
        }

        /// <summary>
        /// Puts value under key; a null value removes the key.
        /// </summary>
        public virtual JSONObject put(string key, object value)
        {
            if (key == null)
                throw new JSONException("Null key.");
            // To keep a key that holds JSON null, put NULL instead.
            if (value == null)
            {
                remove(key);
                return this;
            }
            // A key that is already present keeps its place in the order; only its value changes.
            if (!mMap.ContainsKey(key))
                mKeys.Add(key);
            mMap[key] = value;
            // Set even when the new value equals the old one.
            mMapDirty = true;
            return this;
        }

        public virtual object remove(string key)
        {
            object o = opt(key);
            // Removing a missing key returns null and leaves the dirty flag alone.
            if (o != null)
            {
                mMap.Remove(key);
                mKeys.Remove(key);
                mMapDirty = true;
            }
            return o;
        }

        public virtual java.util.Iterator<string> keys()
        {
            // Iterates a copy of mKeys, so a put or remove during iteration does not disturb it.
            return new java.util.EnumeratorIterator<string>(new List<string>(mKeys).GetEnumerator());
        }

        /// <summary>
        /// The keys in put order, or null for an empty object.
        /// </summary>
        public static string[] getNames(JSONObject jo)
        {
            // Null, not an empty array, for a null or empty object.
            if (jo == null || jo.mKeys.Count == 0)
                return null;
            return jo.mKeys.ToArray();
        }

        public virtual string getString(string key)
        {
            return asString(get(key), "JSONObject[" + quote(key) + "]");
        }

        public virtual int getInt(string key)
        {
            // Truncated toward zero through double: 7.8 gives 7, and "12" gives 12.
            return (int)asDouble(get(key), "JSONObject[" + quote(key) + "]");
        }

        public virtual long getLong(string key)
        {
            return (long)asDouble(get(key), "JSONObject[" + quote(key) + "]");
        }

        public virtual double getDouble(string key)
        {
            return asDouble(get(key), "JSONObject[" + quote(key) + "]");
        }

        public virtual bool getBoolean(string key)
        {
            object o = get(key);
            if (o is bool)
                return (bool)o;
            string s = o as string;
            // The strings true and false are also accepted in any case, e.g. "TRUE"; "1" or "yes"
            // throw.
            if (s != null && (s.ToLowerInvariant() == "true" || s.ToLowerInvariant() == "false"))
                return s.ToLowerInvariant() == "true";
            throw new JSONException("JSONObject[" + quote(key) + "] is not a Boolean.");
        }

        public virtual JSONObject getJSONObject(string key)
        {
            JSONObject o = get(key) as JSONObject;
            if (o == null)
                throw new JSONException("JSONObject[" + quote(key) + "] is not a JSONObject.");
            return o;
        }

        public virtual JSONArray getJSONArray(string key)
        {
            JSONArray a = get(key) as JSONArray;
            if (a == null)
                throw new JSONException("JSONObject[" + quote(key) + "] is not a JSONArray.");
            return a;
        }

        public virtual string optString(string key)
        {
            return optString(key, "");
        }

        public virtual string optString(string key, string defaultValue)
        {
            object o = opt(key);
            // A stored NULL counts as missing; other values become text, e.g. a double 2.5 gives
            // "2.5" and true gives "true".
            return o == null || o == NULL ? defaultValue : valueToString(o);
        }

        public virtual int optInt(string key, int defaultValue)
        {
            try
            {
                // Missing, NULL and non-numeric values all raise JSONException in getInt, so each
                // of them yields the default.
                return getInt(key);
            }
            catch (JSONException)
            {
                return defaultValue;
            }
        }

        public virtual JSONObject optJSONObject(string key)
        {
            return opt(key) as JSONObject;
        }

        public virtual JSONArray optJSONArray(string key)
        {
            return opt(key) as JSONArray;
        }

        internal static string asString(object o, string what)
        {
            // Only NULL fails; numbers and booleans become text.
            if (o == NULL)
                throw new JSONException(what + " is null.");
            return valueToString(o);
        }

        internal static double asDouble(object o, string what)
        {
            try
            {
                // Strings parse with invariant culture, so "1.5" reads as 1.5 whatever the
                // machine's locale.
                if (o is string)
                    return double.Parse((string)o, System.Globalization.CultureInfo.InvariantCulture);
                // bool is IConvertible but is refused, so true is not read as 1.
                if (o is System.IConvertible && !(o is bool))
                    return System.Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
            }
            // Reached for unparsable strings, bools, NULL and other values that are not
            // IConvertible.
            throw new JSONException(what + " is not a number.");
        }

        static string valueToString(object o)
        {
            if (o is string)
                return (string)o;
            if (o is bool)
                return (bool)o ? "true" : "false";
            // Round-trip format, so parsing the text gives back the same double.
            if (o is double || o is float)
                return System.Convert.ToDouble(o).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            if (o is System.IConvertible)
                return System.Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
            return o.ToString();
        }

        /// <summary>
        /// The string as a JSON string literal, quotes included.
        /// </summary>
        public static string quote(string s)
        {
            // null is treated as the empty string, giving the two-character literal "".
            return Newtonsoft.Json.JsonConvert.ToString(s ?? "");
        }

        public static JToken toToken(object o)
        {
            if (o == null || o == NULL)
                return JValue.CreateNull();
            if (o is JSONObject)
                return ((JSONObject)o).toToken();
            if (o is JSONArray)
                return ((JSONArray)o).toToken();
            // A JSONString's own text is parsed and embedded as JSON, not as a quoted string.
            if (o is shared.valderen.json.JSONString)
                return JToken.Parse(((shared.valderen.json.JSONString)o).toJSONString());
            if (o is string || o is bool || o is int || o is long || o is double || o is float || o is short || o is byte || o is decimal)
                return new JValue(o);
            // Java Integer and Long stay integral through longValue; other Java Numbers go through
            // doubleValue.
            if (o is java.lang.Integer || o is java.lang.Long)
                return new JValue(((java.lang.Number)o).longValue());
            if (o is java.lang.Number)
                return new JValue(((java.lang.Number)o).doubleValue());
            // Any other type is written as a JSON string of its ToString text.
            return new JValue(o.ToString());
        }

        public virtual JToken toToken()
        {
            JObject jo = new JObject();
            // mKeys, not mMap, sets the output order.
            foreach (string k in mKeys)
                jo.Add(k, toToken(mMap[k]));
            return jo;
        }

        public override string toString()
        {
            return ToString();
        }

        public override string ToString()
        {
            return toToken().ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Pretty-printed with indentFactor spaces per level.
        /// </summary>
        public virtual string ToString(int indentFactor)
        {
            System.IO.StringWriter sw = new System.IO.StringWriter();
            using (Newtonsoft.Json.JsonTextWriter w = new Newtonsoft.Json.JsonTextWriter(sw))
            {
                w.Formatting = Newtonsoft.Json.Formatting.Indented;
                // Indentation counts indent characters per nesting level; JsonTextWriter's default
                // indent character is a space.
                w.Indentation = indentFactor;
                toToken().WriteTo(w);
            }
            // The writer is closed before the text is read, so everything written is in sw.
            return sw.ToString();
        }

        public virtual string toString(int indentFactor)
        {
            return ToString(indentFactor);
        }
    }
}
