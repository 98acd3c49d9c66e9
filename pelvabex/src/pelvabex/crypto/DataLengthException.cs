/*
 * Declares an unchecked exception type with a parameterless constructor and a constructor that
 * takes a message string.
 */
using System;

namespace pelvabex.crypto
{
    public class DataLengthException : java.lang.RuntimeException
    {
        public DataLengthException()
        {
        }
        
        public DataLengthException(System.String message)
        {
        }
    }
}
