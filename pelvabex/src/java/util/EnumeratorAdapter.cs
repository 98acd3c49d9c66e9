/*
 * Turns a non-generic IEnumerator into IEnumerator<ElemType> by forwarding MoveNext and Reset and
 * casting Current on each read.
 */
using System;
using System.Collections.Generic;

namespace java.util
{
	/**
	 * Convert normal IEnumerator to IEnumerator<T>
	 */ 
	public class EnumeratorAdapter<ElemType> : IEnumerator<ElemType>
	{
		private System.Collections.IEnumerator mTarget;
		
		public EnumeratorAdapter(System.Collections.IEnumerator target)
			: base()
		{
			this.mTarget = target;
		}
		
		public bool MoveNext()
		{
			return this.mTarget.MoveNext();
		}
		
		public void Reset()
		{
			this.mTarget.Reset();
		}
		
		/**
		 * Implement non-generic Current property
		 */
		object System.Collections.IEnumerator.Current
		{
			get { return this.mTarget.Current; }
		}

		/// <summary>
		/// Nothing is released, and the wrapped enumerator is not disposed.
		/// </summary>
		public void Dispose()
		{
			
		}

		public ElemType Current
		{ 
			get {
				// A value of another type throws here, when read, not in MoveNext.
				return (ElemType) this.mTarget.Current;
			} 
		}
	}
}
