/*
 * Holds two strings as a pair; ToString joins them with a slash, so ("a", "b") prints as a/b.
 */
using java.util;

namespace shared.valderen.util
{
    public class StringPair : java.lang.ObjectJava
    {
        public string first;
        public string second;

        public StringPair(string first, string second)
        {
            this.first = first;
            this.second = second;
        }

        public virtual string getFirst()
        {
            return first;
        }

        public virtual string getSecond()
        {
            return second;
        }

        public override string ToString()
        {
            return first + "/" + second;
        }
    }
}
