using System.Collections;
using System.Collections.Generic;

namespace java.util
{
    /// <summary>
    /// The items live in a private .NET Stack, not in the inherited Vector storage, so Vector
    /// members do not see pushed items.
    /// </summary>
    public class Stack<T> : Vector
    {
	    private System.Collections.Generic.Stack<T> stack = new System.Collections.Generic.Stack<T>();
        public virtual T pop()
        {
            // Throws InvalidOperationException on an empty stack.
            return stack.Pop();
        }

        public virtual T push(T item)
        {
            stack.Push(item);
            return item;
        }

        public virtual bool empty()
        {
            return stack.Count == 0;
        }

        public virtual T peek()
        {
            return stack.Peek();
        }

        public override int size()
        {
            return stack.Count;
        }
    }
    
    public class Stack : Stack<object>
    {
    }
}
