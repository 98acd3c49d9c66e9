/*
 * Holds values in mValues in put order. Parsing runs JSONTokener.nextValue, which must yield a
 * JSONArray whose list this one takes over. Typed getters go through get, which treats an
 * out-of-range index as missing, then convert with JSONObject's asString and asDouble, so both
 * classes read values alike. Printing rebuilds a Newtonsoft JArray through toToken and writes it
 * without indentation.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace org.json
{
    /// <summary>
    /// An ordered list of JSON values, as in org.json: get* throws JSONException for a missing or
    /// mistyped value, opt* returns a default instead.
    /// </summary>
    public class JSONArray : java.lang.ObjectJava
    {
        public List<object> mValues = new List<object>();

        public JSONArray()
        {
        }

        public JSONArray(JSONTokener x)
        {
            JSONArray a = x.nextValue() as JSONArray;
            if (a == null)
                throw new JSONException("A JSONArray text must start with '['");
            mValues = a.mValues;
        }

        public JSONArray(string source) : this(new JSONTokener(source))
        {
        }

        public virtual int length()
        {
            return mValues.Count;
        }

        /// <summary>
        /// length() as the converted callers write it.
        /// </summary>
        public int Length()
        {
            return length();
        }

        public virtual object opt(int index)
        {
            // An index out of range gives null, e.g. opt(-1) or opt(length()).
            return index < 0 || index >= mValues.Count ? null : mValues[index];
        }

        public virtual object get(int index)
        {
            object o = opt(index);
            // A stored JSON null is NULL, not null, so it passes here and fails only in the typed
            // getters.
            if (o == null)
                throw new JSONException("JSONArray[" + index + "] not found.");
            return o;
        }

        public virtual JSONObject getJSONObject(int index)
        {
            JSONObject o = get(index) as JSONObject;
            if (o == null)
                throw new JSONException("JSONArray[" + index + "] is not a JSONObject.");
            return o;
        }

        public virtual JSONArray getJSONArray(int index)
        {
            JSONArray a = get(index) as JSONArray;
            if (a == null)
                throw new JSONException("JSONArray[" + index + "] is not a JSONArray.");
            return a;
        }

        public virtual string getString(int index)
        {
            return JSONObject.asString(get(index), "JSONArray[" + index + "]");
        }

        public virtual int getInt(int index)
        {
            // The value is read as a double, then truncated toward zero: 2.9 gives 2 and "-2.9"
            // gives -2.
            return (int)JSONObject.asDouble(get(index), "JSONArray[" + index + "]");
        }

        public virtual long getLong(int index)
        {
            return (long)JSONObject.asDouble(get(index), "JSONArray[" + index + "]");
        }

        public virtual double getDouble(int index)
        {
            return JSONObject.asDouble(get(index), "JSONArray[" + index + "]");
        }

        public virtual JSONArray put(object value)
        {
            // null is stored as NULL, so it keeps its slot and prints as JSON null.
            mValues.Add(value ?? JSONObject.NULL);
            return this;
        }

        public virtual JToken toToken()
        {
            JArray a = new JArray();
            // Each value converts through JSONObject.toToken, so nested objects and arrays are
            // printed recursively.
            foreach (object o in mValues)
                a.Add(JSONObject.toToken(o));
            return a;
        }

        public override string toString()
        {
            return ToString();
        }

        public override string ToString()
        {
            // Compact output with no spaces, e.g. [1,"a",null].
            return toToken().ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
