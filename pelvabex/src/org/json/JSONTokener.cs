/*
 * Turns JSON text into the org.json value model. The text is kept whole, either as given or read
 * from a stream to its end. nextValue parses it in one pass with Json.NET. fromToken then walks
 * the token tree recursively, building JSONObject and JSONArray through put and mapping scalars to
 * boxed CLR values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace org.json
{
    /// <summary>
    /// Reads JSON text (from a string or a whole input stream, as UTF-8) and hands out the value it
    /// holds; JSONObject and JSONArray take a tokener in their constructors.
    /// </summary>
    public class JSONTokener : java.lang.ObjectJava
    {
        public readonly string mSource;

        public JSONTokener(string s)
        {
            mSource = s;
        }

        public JSONTokener(java.io.InputStream istream)
        {
            java.io.ByteArrayOutputStream bout = new java.io.ByteArrayOutputStream();
            byte[] buf = new byte[4096];
            // Copies until read gives 0 or fewer bytes, so the whole stream is in memory before
            // decoding; because decoding happens once at the end, a UTF-8 character split across
            // two 4096-byte chunks stays intact.
            int n;
            while ((n = istream.read(buf, 0, buf.Length)) > 0)
                bout.write(buf, 0, n);
            mSource = System.Text.Encoding.UTF8.GetString(bout.toByteArray());
        }

        /// <summary>
        /// The value the text holds: a JSONObject, a JSONArray, a string, a boxed number or bool, or
        /// JSONObject.NULL.
        /// </summary>
        public virtual object nextValue()
        {
            JToken token;
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(mSource)))
                {
                    // Date-like strings stay strings instead of becoming dates, so they reach
                    // fromToken as plain text.
                    reader.DateParseHandling = DateParseHandling.None;
                    // Non-integer numbers are read as double rather than decimal, which the Float
                    // branch below relies on.
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    token = JToken.ReadFrom(reader);
                }
            }
            catch (JsonException e)
            {
                // Json.NET parse errors are rewrapped so callers only deal with JSONException,
                // with the original kept as the cause.
                throw new JSONException(e.Message, e);
            }
            return fromToken(token);
        }

        public static object fromToken(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JSONObject o = new JSONObject();
                    foreach (JProperty p in ((JObject)token).Properties())
                        o.put(p.Name, fromToken(p.Value));
                    return o;
                case JTokenType.Array:
                    JSONArray a = new JSONArray();
                    foreach (JToken t in (JArray)token)
                        a.put(fromToken(t));
                    return a;
                case JTokenType.Integer:
                    // Integers that fit in 32 bits come back as a boxed int, larger ones as a
                    // long: 42 gives int 42, 3000000000 gives long 3000000000.
                    long l = token.Value<long>();
                    if (l >= int.MinValue && l <= int.MaxValue)
                        return (int)l;
                    return l;
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Boolean:
                    return token.Value<bool>();
                case JTokenType.Null:
                // JSON null and undefined both map to the shared JSONObject.NULL marker, not to C#
                // null.
                case JTokenType.Undefined:
                    return JSONObject.NULL;
                default:
                    // Strings and every other token type come back as text from ToString.
                    return token.ToString();
            }
        }
    }
}
