/*
 * Wraps an inner hashtable and a vector of keys so that keys() enumerates keys in the order they
 * were first inserted. Every put, get and clear goes to the inner table mHash, while mKeys only
 * records order. put and clear keep the two in step.
 */
namespace pelvabex
{
	namespace util
	{
        using java.lang;
        using java.util;
using shared.valderen.util;

        public class MyHashtableKeepOrder : MyHashtable
        {
            public MyHashtable mHash;
            public java.util.Vector<object> mKeys;
            private void initMembers()
            {
                this.mHash = new MyHashtable();
                this.mKeys = new java.util.Vector<object>();
            }

            //$ADD virtualOverride(MyHashtableKeepOrder, MyHashtable, clear)
            public override void clear()
            {
                this.mHash.clear();
                this.mKeys.removeAllElements();
            }

			//$ADD virtualOverride(MyHashtableKeepOrder, MyHashtable, get)
            public override object get(object key)
            {
                return this.mHash.get(key);
            }
            
			//$ADD virtualOverride(MyHashtableKeepOrder, MyHashtable, put)
            public override object put(object key, object object2)
            {
                // A key is appended to mKeys only when the lookup finds no value for it. For
                // example, putting A, B, then A again leaves the order A, B, with A's value
                // replaced.
                if (this.mHash.get(key) == null)
                {
                    object ret =  this.mHash.put(key, object2);
                    this.mKeys.addElement(key);
                    return ret;
                }
                return this.mHash.put(key, object2);
            }

			//$ADD virtualOverride(MyHashtableKeepOrder, MyHashtable, keys)
            public override java.util.Enumeration<object> keys()
            {
                return this.mKeys.elements();
            }

            //$ADD addConstructor(MyHashtableKeepOrder)
            public MyHashtableKeepOrder()
                : base()
            {
                initMembers();
            }
        } //class
	} //package
} //package
