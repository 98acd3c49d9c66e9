using System;
using pelvabex.util;

namespace pelvabex.util
{
    
    /// <summary>* Data container used by VectorNS </summary>
    public class VectorData:java.lang.ObjectJava
    {
        /// <summary>
        /// Length is the capacity; only the first elementCount slots are live.
        /// </summary>
        public System.Object[] elementData;
        public int elementCount;
        
        /// <summary>
        /// Zero or less means the array doubles when it grows.
        /// </summary>
        public int capacityIncrement;
    }
}
