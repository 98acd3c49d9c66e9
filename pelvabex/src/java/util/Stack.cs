using System.Collections;
using System.Collections.Generic;

namespace java.util
{
    /// <summary>
    /// The items live in the inherited Vector storage, the top at the end (as in Java), so Vector
    /// members such as isEmpty, elementAt and contains see pushed items.
    /// </summary>
    public class Stack<T> : Vector
    {
        public virtual T pop()
        {
            // Throws ArgumentOutOfRangeException on an empty stack.
            return (T)remove(size() - 1);
        }

        public virtual T push(T item)
        {
            addElement(item);
            return item;
        }

        public virtual bool empty()
        {
            return isEmpty();
        }

        public virtual T peek()
        {
            return (T)lastElement();
        }
    }
    
    public class Stack : Stack<object>
    {
    }
}
