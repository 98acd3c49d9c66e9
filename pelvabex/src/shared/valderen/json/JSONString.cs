using System;
using java.lang;

namespace shared.valderen.json {
    /// <summary>
    /// Lets an object supply its own JSON text instead of the default serialisation.
    /// </summary>
    public interface JSONString {

        /// <summary>
        /// The <code>toJSON()</code> method allows any class to
        /// override the default serialization of the JSONObject. 
        /// <para>
        /// The typical implementation of this method would be:
        /// <pre>
        ///    public String toJSON() {
        ///        return JSONObject.quote(toString());
        ///    }
        /// </pre>
        /// </para>
        /// </summary>
        /// <returns> The JSON string</returns>
        string toJSONString();
    }
}
