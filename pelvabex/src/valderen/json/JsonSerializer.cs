/*
 * Converts objects to org.json values and back by reflection over their fields. toJson takes the
 * field list from fields() and maps each value through toJsonValue, which calls toJson again for
 * nested objects. toObject creates the instance and fills each field present in the JSON through
 * fromJsonValue, which calls itself and toObject for nested values. Both directions use the same
 * field selection and field names as keys. mUsePrivateFields is read on every fields() call, so
 * changing it between writing and reading changes which fields match.
 */
using System;
using System.Collections;
using System.Reflection;
using org.json;

namespace valderen.json
{
    /// <summary>
    /// Turns an object's fields into a JSONObject and back: public instance fields, and the
    /// non-public ones too after usePrivateFields(true); fields marked [JsonIgnore] are left out.
    /// Nested objects become nested JSONObjects, arrays and lists JSONArrays, enums their names.
    /// With writeNulls false, null fields are left out instead of written as null.
    /// </summary>
    public class JsonSerializer : java.lang.ObjectJava
    {
        public bool mWriteNulls;
        public bool mUsePrivateFields;

        public JsonSerializer() : this(true)
        {
        }

        public JsonSerializer(bool writeNulls)
        {
            mWriteNulls = writeNulls;
        }

        /// <summary>
        /// Returns this so it can be chained, e.g. new
        /// JsonSerializer(false).usePrivateFields(true).
        /// </summary>
        public virtual JsonSerializer usePrivateFields(bool use)
        {
            mUsePrivateFields = use;
            return this;
        }

        public virtual JSONObject toJson(object obj)
        {
            return toJson(obj, null);
        }

        /// <summary>
        /// type names the class whose fields are written; null takes the object's own class.
        /// </summary>
        public virtual JSONObject toJson(object obj, java.lang.Class type)
        {
            // Passing a base class as type writes only the fields from that class upward, since
            // fields() starts its walk at t.
            Type t = type != null ? type.NativeType : obj.GetType();
            JSONObject json = new JSONObject();
            foreach (FieldInfo f in fields(t))
            {
                object v = toJsonValue(f.GetValue(obj));
                if (v == null)
                {
                    // With mWriteNulls false the key is left out, and toObject then leaves that
                    // field at the value its constructor set.
                    if (mWriteNulls)
                        json.put(f.Name, JSONObject.NULL);
                    continue;
                }
                json.put(f.Name, v);
            }
            return json;
        }

        public virtual object toObject(JSONObject json, java.lang.Class type)
        {
            return toObject(json, type.NativeType);
        }

        public virtual object toObject(JSONObject json, Type t)
        {
            // The true argument allows a non-public parameterless constructor; fields missing from
            // the JSON keep whatever it sets.
            object obj = Activator.CreateInstance(t, true);
            foreach (FieldInfo f in fields(t))
            {
                if (!json.has(f.Name))
                    continue;
                f.SetValue(obj, fromJsonValue(json.get(f.Name), f.FieldType));
            }
            return obj;
        }

        System.Collections.Generic.List<FieldInfo> fields(Type t)
        {
            // DeclaredOnly, together with the base-type walk below, takes each class's own fields
            // once: the derived class's fields come first, then its bases'.
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
            if (mUsePrivateFields)
                flags |= BindingFlags.NonPublic;
            System.Collections.Generic.List<FieldInfo> ret = new System.Collections.Generic.List<FieldInfo>();
            // The walk stops at object or ObjectJava, so fields of those roots are never
            // serialised.
            for (Type c = t; c != null && c != typeof(object) && c != typeof(java.lang.ObjectJava); c = c.BaseType)
            {
                foreach (FieldInfo f in c.GetFields(flags))
                {
                    // Fields marked JsonIgnore and fields whose names begin with '<' are skipped.
                    if (f.IsDefined(typeof(JsonIgnore), true) || f.Name.StartsWith("<") || f.IsInitOnly && f.IsLiteral)
                        continue;
                    ret.Add(f);
                }
            }
            return ret;
        }

        object toJsonValue(object v)
        {
            if (v == null)
                return null;
            // Strings are matched here, before the IEnumerable branch, because a string is
            // enumerable and would otherwise become an array of characters.
            if (v is string || v is bool || v is int || v is long || v is double || v is float || v is short || v is byte)
                return v;
            if (v is char)
                return v.ToString();
            if (v is Enum)
                return v.ToString();
            if (v is JSONObject || v is JSONArray)
                return v;
            if (v is java.util.UUID || v is java.lang.Number)
                return v.ToString();
            if (v is IEnumerable)
            {
                JSONArray a = new JSONArray();
                // Null elements become JSONObject.NULL, so the array keeps its length and the
                // positions of its elements.
                foreach (object o in (IEnumerable)v)
                    a.put(toJsonValue(o) ?? JSONObject.NULL);
                return a;
            }
            // Any other object becomes a nested JSONObject of its own class's fields.
            return toJson(v, null);
        }

        object fromJsonValue(object v, Type t)
        {
            // A JSON null gives the type's default: 0 for an int, false for a bool, null for a
            // reference.
            if (v == null || v == JSONObject.NULL)
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string))
                return v is string ? v : v.ToString();
            if (t.IsEnum)
                return v is string ? Enum.Parse(t, (string)v) : Enum.ToObject(t, Convert.ToInt64(v));
            if (t == typeof(bool))
                return v is bool ? v : bool.Parse(v.ToString());
            // Numeric text is parsed as an invariant-culture double first: "42" becomes 42.0 and
            // then the int 42.
            if (t.IsPrimitive)
                return Convert.ChangeType(v is string ? double.Parse((string)v, System.Globalization.CultureInfo.InvariantCulture) : v, t, System.Globalization.CultureInfo.InvariantCulture);
            // Values that already fit the field, such as a JSONObject for a JSONObject field, are
            // stored unchanged.
            if (t == typeof(object) || t.IsInstanceOfType(v))
                return v;
            if (t == typeof(java.util.UUID))
                return java.util.UUID.fromString(v.ToString());
            JSONArray a = v as JSONArray;
            if (a != null)
            {
                if (t.IsArray)
                {
                    Array arr = Array.CreateInstance(t.GetElementType(), a.length());
                    for (int i = 0; i < a.length(); i++)
                        arr.SetValue(fromJsonValue(a.get(i), t.GetElementType()), i);
                    return arr;
                }
                object list = Activator.CreateInstance(t, true);
                // A non-generic list type takes object elements; the add method is looked up as
                // addElement, then add, then Add, with a parameter of exactly the element type.
                Type elem = t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);
                MethodInfo add = t.GetMethod("addElement", new Type[] { elem }) ?? t.GetMethod("add", new Type[] { elem }) ?? t.GetMethod("Add", new Type[] { elem });
                for (int i = 0; i < a.length(); i++)
                    add.Invoke(list, new object[] { fromJsonValue(a.get(i), elem) });
                return list;
            }
            JSONObject o = v as JSONObject;
            if (o != null)
                return toObject(o, t);
            // Anything else, e.g. a number for a nested object field, ends in a JSONException
            // naming the value and the type.
            throw new JSONException("cannot read " + v + " as " + t.Name);
        }
    }
}
