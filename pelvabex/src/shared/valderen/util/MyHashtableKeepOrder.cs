/*
 * Keeps mKeys in step with the table on put, remove and clear, and serves keys() from it, so
 * MyHashtable's save and ToString write entries in first-insertion order.
 */
using java.lang;

namespace
shared.valderen.util
{
	/**
	 * <p>Extension of <link>MyHashtable</link>, storing the keys in insertion order in an additional vector.</p>
	 */
	public class MyHashtableKeepOrder : MyHashtable {
		public java.util.Vector<object> mKeys;

		private void initMembers() {
	  	mKeys = new java.util.Vector<object>();
		}

		public MyHashtableKeepOrder() {
			initMembers();
		}
		
		public override void clear() {
			base.clear();
			mKeys.clear();
		}

		public override object put(object key, object object2)
		{
			// A key is appended only when it has no value yet, so overwriting keeps its original
			// position.
			if (@get(key) == null) {
				object old = base.put(key, object2);
				mKeys.addElement(key);
				return old;
			}
			return base.put(key, object2);
		}

		public override object remove(object key)
		{
			mKeys.remove(key);
			return base.remove(key);
		}

		public override java.util.Enumeration<object> keys()
		{
			return mKeys.elements();
		}

		/// <summary>
		/// Returns a HashSet copy, whose iteration order need not follow mKeys.
		/// </summary>
		public override java.util.Set<object> keySet() {
			return new java.util.HashSet<object>(mKeys);
		}
	}
}
