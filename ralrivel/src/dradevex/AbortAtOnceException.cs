/*
 * Exception type that carries only a message, which it hands to Exception.
 */
using System;

namespace dradevex
{
    class AbortAtOnceException : Exception
    {
        public AbortAtOnceException(string str) : base(str)
        {
        }
        
    }
}
