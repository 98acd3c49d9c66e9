using System;

namespace java.util {
	/// <summary>
	/// A .NET enumerator seen as a Java Iterator; it cannot remove.
	/// </summary>
	public class EnumeratorIterator<T> : Iterator<T> {
		private readonly System.Collections.IEnumerator mEnumerator;
		private bool mHasNext;

		public EnumeratorIterator(System.Collections.IEnumerator enumerator) {
			mEnumerator = enumerator;
			mHasNext = enumerator.MoveNext();
		}

		public bool hasNext() {
			return mHasNext;
		}

		public T next() {
			if (!mHasNext) throw new NoSuchElementException();
			T current = (T)mEnumerator.Current;
			mHasNext = mEnumerator.MoveNext();
			return current;
		}

		public void remove() {
			throw new NotSupportedException();
		}
	}
}
