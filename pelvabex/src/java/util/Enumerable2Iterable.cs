/*
 * Presents a non-generic IEnumerable as a read-only Java collection. Only iteration works, through
 * a Java Iterator or a typed .NET enumerator, and each call starts a fresh enumerator over the
 * wrapped sequence. Every other collection member throws NotSupportedException, including size,
 * contains, equals and hashCode.
 */
using System;
using System.Collections.Generic;
using java;

namespace java.util
{
	/**
     * Wrap a non-generic IEnumerable as a collection
	 */ 
	public class Enumerable2Iterable<ElemType> : Collection<ElemType>
	{
		/// <summary>
		/// Only a reference is kept, so later changes to the sequence show up in later iterations.
		/// </summary>
		private System.Collections.IEnumerable mEnumerable;
		
		
		public Enumerable2Iterable(System.Collections.IEnumerable en)
		{
			mEnumerable = en;
		}

		public Iterator<ElemType> iterator()
		{
			return new EnumeratorIterator<ElemType>(mEnumerable.GetEnumerator());
		}
		
		public IEnumerator<ElemType> GetEnumerator()
		{
			// The adapter casts each element to ElemType as it is read, so an element of another
			// type fails during iteration, not at construction.
			return new EnumeratorAdapter<ElemType>(mEnumerable.GetEnumerator());
		}

		/**
		 * Implement non-generic version of GetEnumerator
		 */
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// This path returns the raw enumerator, so elements come back as object without any
			// cast.
			return mEnumerable.GetEnumerator();
		}

        public bool add(ElemType e)
        {
            throw new NotSupportedException();
        }

        public bool addAll(Collection<ElemType> c)
        {
            throw new NotSupportedException();
        }

        public void clear()
        {
            throw new NotSupportedException();
        }

        public bool contains(object o)
        {
            throw new NotSupportedException();
        }

        public bool containsAll(Collection<ElemType> c)
        {
            throw new NotSupportedException();
        }

        public bool equals(object o)
        {
            throw new NotSupportedException();
        }

        public int hashCode()
        {
            throw new NotSupportedException();
        }

        public bool isEmpty()
        {
            throw new NotSupportedException();
        }

        public bool remove(object o)
        {
            throw new NotSupportedException();
        }

        public bool removeAll(Collection<ElemType> c)
        {
            throw new NotSupportedException();
        }

        public int size()
        {
            throw new NotSupportedException();
        }

        public object[] toArray()
        {
            throw new NotSupportedException();
        }

        public ElemType[] toArray(ElemType[] a)
        {
            throw new NotSupportedException();
        }


    }

}
