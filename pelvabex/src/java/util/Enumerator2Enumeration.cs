using System;

namespace java.util {
	/// <summary>
	/// A .NET enumerator seen as a Java Enumeration, typed and untyped. It walks the live source,
	/// so the source must not change meanwhile.
	/// </summary>
	public class Enumerator2Enumeration<T> : Enumeration<T>, Enumeration {
		private readonly System.Collections.IEnumerator mEnumerator;
		private bool mHasNext;

		public Enumerator2Enumeration(System.Collections.IEnumerator enumerator) {
			mEnumerator = enumerator;
			mHasNext = enumerator.MoveNext();
		}

		public bool hasMoreElements() {
			return mHasNext;
		}

		/// <summary>
		/// NoSuchElementException once all elements are handed out.
		/// </summary>
		public T nextElement() {
			if (!mHasNext) throw new NoSuchElementException();
			T current = (T)mEnumerator.Current;
			mHasNext = mEnumerator.MoveNext();
			return current;
		}

		object Enumeration.nextElement() {
			return nextElement();
		}
	}
}
