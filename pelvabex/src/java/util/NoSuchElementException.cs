using java.lang;

namespace java.util
{
    public class NoSuchElementException : RuntimeException
    {
        /// <summary>
        /// The message p0 is discarded.
        /// </summary>
        public NoSuchElementException(string p0)
        {
        }

        public NoSuchElementException()
        {
        }
    }
}
