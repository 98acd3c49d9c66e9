/*
 * Properties is an object-keyed Hashtable, and getProperty is a plain get on it.
 */
using System;

namespace java.util
{
    public class Properties : Hashtable
    {
        // note: this returns an enumeration.
        public Enumeration propertyNames()
        {
            return (Enumeration) keys();
        }
        public Object getProperty(Object prop) 
        {
            return get(prop);
        }
    }
}
