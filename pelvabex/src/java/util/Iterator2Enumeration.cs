/*
 * Turns a Java Iterator into IEnumerator<ElemType> by pulling one item per MoveNext and caching it
 * as Current. Reset throws NotSupportedException. The non-generic Enumerator2Enumeration fixes its
 * generic base's element type to object.
 */
using System;
using java.lang;
using System.Collections.Generic;

namespace java.util
{
	/**
	 * Convert Iterator<T> to IEnumerator<T>
	 */
	public class Iterator2Enumeration<ElemType> : IEnumerator<ElemType>
	{
		private Iterator<ElemType> mIt;
		private ElemType mCurrent;
		
		public Iterator2Enumeration(Iterator<ElemType> it)
		{
			this.mIt = it;
		}

		/// <summary>
		/// Current is default before the first successful MoveNext and keeps the last item after
		/// the end.
		/// </summary>
		public ElemType Current {
			get {
				return mCurrent; 
			}
		}

		public void Dispose()
		{

		}
		
		/**
		 * Implement non-generic Current property
		 */
		object System.Collections.IEnumerator.Current
		{
			get { return this.mCurrent;  }
		}
		
		public bool MoveNext()
		{
			if ( !mIt.hasNext() )
				return false;
			
			mCurrent = mIt.next();
			return true;
		}

		public void Reset()
		{
			throw new NotSupportedException ();
		}
	}
	
	/**
	 * Convert Enumerator which does not provide an generic argument to
	 * IEnumerator<T>
	 */
	public class Enumerator2Enumeration : Enumerator2Enumeration<object>
	{
		public Enumerator2Enumeration(System.Collections.IEnumerator en)
			:base(en)
		{
		}
	}
}
