/*
 * Java-style set backed by a .NET HashSet<E>, so membership follows E's Equals and GetHashCode.
 * Members that take an object cast it to E, so a value of another type throws InvalidCastException
 * instead of returning false. Iteration runs either through a Java Iterator or the .NET
 * enumerator, and both read the same inner set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace java.util
{
    /**
     * HashSet.
     */
    public class HashSet<E> : Set<E> where E : class
    {
        private System.Collections.Generic.HashSet<E> hashSet = new System.Collections.Generic.HashSet<E>();

        public HashSet()
        {
        }
        /// <summary>
        /// Each element is cast to E, so a non-E element throws, and duplicates collapse into a
        /// single entry.
        /// </summary>
        public HashSet(ICollection elements)
        {
            foreach (object obj in elements)
            {
                add((E)obj);
            }
        }

        public object[] toArray()
        {
            return hashSet.OfType<object>().ToArray();
        }

        /// <summary>
        /// The caller's array needs at least size() slots, or the write past its end throws. Slots
        /// beyond the last element are left as they were.
        /// </summary>
        public virtual T[] toArray<T>(T[] array) where T : class
        {
            int i = 0;
            foreach (E e in this)
                array[i++] = (T) (object) e;
            return array;
        }

        public Iterator<E> iterator()
        {
            return new EnumeratorIterator<E>(hashSet.GetEnumerator());
        }

        public bool add(E e)
        {
            return hashSet.Add(e);
        }

        public bool addAll(Collection<E> c)
        {
            foreach (E e in c)
                add(e);
            // Returns true even when every element was already present.
            return true;
        }
        
        public void clear()
        {
            hashSet.Clear();
        }
        
        public bool contains(object o)
        {
            return hashSet.Contains((E)o);
        }

        public bool containsAll(Collection<E> c)
        {
            foreach (E e in c)
                if (!contains(e))
                    return false;
            return true;
        }

        /// <summary>
        /// Equals is not overridden, so two sets count as equal only when they are the same
        /// instance, whatever their contents.
        /// </summary>
        public bool equals(object o)
        {
            return this.Equals(o);
        }

        public int hashCode()
        {
            return this.GetHashCode();
        }

        public bool isEmpty()
        {
            return this.hashSet.Count == 0;
        }

        public bool remove(object o)
        {
            return hashSet.Remove((E)o);
        }

        /// <summary>
        /// Returns true whether or not anything was removed.
        /// </summary>
        public bool removeAll(Collection<E> c)
        {
            foreach (E o in c)
                this.remove(o);
            return true;
        }

        public int size()
        {
            return hashSet.Count;
        }

        /// <summary>
        /// The argument is ignored and a new array of the set's elements is returned.
        /// </summary>
        public E[] toArray(E[] a)
        {
            return hashSet.ToArray<E>();
        }

        public IEnumerator<E> GetEnumerator()
        {
            return hashSet.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
