namespace org.json
{
    /// <summary>
    /// Thrown for malformed JSON text and for a missing key or a value of the wrong type.
    /// </summary>
    public class JSONException : java.lang.RuntimeException
    {
        public JSONException(string message) : base(message)
        {
        }

        public JSONException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}
