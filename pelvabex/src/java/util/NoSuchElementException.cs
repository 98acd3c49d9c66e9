using java.lang;

namespace java.util
{
    public class NoSuchElementException : RuntimeException
    {
        /// <summary>
        /// The message is discarded.
        /// </summary>
        public NoSuchElementException(string message)
        {
        }

        public NoSuchElementException()
        {
        }
    }
}
