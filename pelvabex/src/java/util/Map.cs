/*
 * Emulates Java's Hashtable and HashMap over a non-generic System.Collections.Hashtable that
 * stores keys and values as object. Typed members cast values on the way out. The explicit Map
 * members cast their object arguments to the type parameters and forward to the typed members.
 * entrySet and getAllKeysArray build new collections from the current contents, while values(),
 * elements() and keys() read the live table. HashMap reuses this storage and adds a copy
 * constructor, and ObjectEnumerator steps through a fixed array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using java.lang;

namespace java.util
{
    /**
     * Implementation for several standard maps
     */ 
	public class MapImpl
	{
        /* An entry is just a data structure to hold key/value pairs */
		public class Entry<TKey, TValue> {
			public TKey Key;
			public TValue Value;
			
			/**
			 * Constructor.
			 */
			public Entry(TKey key, TValue value)
			{	
				Key = key;
				Value = value;
			}
			
            /**
			 * Return the value
			 */
			public TValue getValue()
			{ 
				return Value; 
			}

            /**
			 * Return the key
			 */
			public TKey getKey()
			{
				return Key;
			}
		}
	}

	/**
	 * Hash table is an emulation of the Java class 
	 */ 
    public class Hashtable<KeyType, ValueType> : ObjectJava, Map<KeyType, ValueType>
	{
		protected System.Collections.Hashtable internalTable = new System.Collections.Hashtable();
		
		/**
		 * Constructor.
		 */   
		public Hashtable() 
		{
		}

        /**
         * Constructor.
         */
        public Hashtable(int capacity)
        {
        }

        /**
		 * For entry manipulations
		 */
        public Set<MapImpl.Entry<KeyType, ValueType>> entrySet()
        {
            // Create a copy of this hash table. The user may modify it _safely_ and independently!
            // And the returned value needn't be a reference. Just a value is important.
			List<MapImpl.Entry<KeyType, ValueType>> entryList = new List<MapImpl.Entry<KeyType, ValueType>>();
			
			foreach (DictionaryEntry e in internalTable)
			{
                // Entries follow the Hashtable's enumeration order, which is unspecified.
                MapImpl.Entry<KeyType, ValueType> entry = new MapImpl.Entry<KeyType, ValueType>((KeyType)e.Key, (ValueType)e.Value);
				entryList.Add(entry);
			}
			
			// Convert the list to a set so JAVA can work with it.
            return new EnumerationToSet<MapImpl.Entry<KeyType, ValueType>>(entryList);
        }

		public System.Collections.IEnumerator GetEnumerator()
		{
			return this.internalTable.GetEnumerator();
		}

        /**
		 * Remove a specific key from the dictionary
		 */
        public virtual ValueType remove(object key) {
			// The old value is read before removal, and a missing key gives default(ValueType).
			// Casting a key of another type to KeyType throws before anything is removed.
			ValueType oldVal = get((KeyType) key);
            internalTable.Remove(key);
            return oldVal;
        }

        /**
		 * Puts an entry into the dictionary
		 */
        public virtual ValueType put(KeyType key, ValueType val) {
            // The old value is captured before the table changes.
            ValueType oldVal = get(key);
            // Remove the key if it exists
            if (internalTable.Contains(key))
                internalTable.Remove(key);
            // Returns the previous mapping, or default(ValueType) if there was none.
            internalTable[key] = val;
            return oldVal;
        }

        public virtual void clear() {
            internalTable.Clear();
        }

        /// <summary>
        /// Same check as containsKey: it looks at keys, not values.
        /// </summary>
        public virtual bool contains(KeyType key)
        {
            return internalTable.ContainsKey(key);
        }

        public virtual bool containsKey(KeyType key)
        {
            return internalTable.ContainsKey(key);
        }

        public virtual bool containsValue(ValueType value)
        {
            return internalTable.ContainsValue(value);
        }

        /// <summary>
        /// A null key throws ArgumentNullException from the Hashtable. An absent key and, for a
        /// reference ValueType, a key mapped to null both give default(ValueType).
        /// </summary>
        public virtual ValueType get(KeyType key)
        {
            if (internalTable.ContainsKey(key))
                return (ValueType)internalTable[key];
            else
                return default(ValueType);
        }

        public virtual int size()
        {
            return internalTable.Count;
        }

        /// <summary>
        /// Chosen over remove(object) when the argument's static type is KeyType. It returns the
        /// same old value, typed as object.
        /// </summary>
        public virtual object remove(KeyType key)
        {
            ValueType v = get(key);
            this.internalTable.Remove(key);
			return v;
        }

        public virtual Enumeration<ValueType> elements()
        {
			// Enumerates the live Values collection, so changing the table during enumeration
			// makes the Hashtable enumerator throw InvalidOperationException.
			return new Enumerator2Enumeration<ValueType>(internalTable.Values.GetEnumerator());
        }

        public virtual Enumeration<KeyType> keys()
        {
            return new Enumerator2Enumeration<KeyType>(internalTable.Keys.GetEnumerator());
        }

        public virtual Set<KeyType> keySet()
        {
            // OfType<KeyType> skips keys of any other type rather than throwing.
            return new EnumerationToSet<KeyType>(internalTable.Keys.OfType<KeyType>());
        }
		/// <summary>
		/// A call whose argument has static type KeyType or ValueType picks the typed overloads
		/// above. All of them reach the same Hashtable checks.
		/// </summary>
		public virtual bool containsKey(object key)
		{
		  return internalTable.ContainsKey(key);
		}

		public virtual bool containsValue(object val)
		{
		  return internalTable.ContainsValue(val);
		}

        public virtual bool isEmpty()
        {
            return internalTable.Count == 0;
        }

        /**
          * Internal use only
          */
        protected virtual void rehash()
        {
        }

        /// <summary>
        /// Copies the keys into a new array in the table's enumeration order.
        /// </summary>
        public object[] getAllKeysArray()
        {
            List<object> list = new List<object>();
            foreach (object key in internalTable.Keys)
            {
                list.Add(key);
            }
            return list.ToArray();
        }

        public Collection<ValueType> values()
        {
            // Wraps the table's live Values collection, so later puts and removes show up when it
            // is iterated. The wrapper is read-only.
            return new Enumerable2Iterable<ValueType>(internalTable.Values);
        }


        void Map.clear()
        {
          this.clear();
        }

        /// <summary>
        /// These casts throw when a key or value is not of the type parameters.
        /// </summary>
        bool Map.containsKey(object key)
        {
          return this.containsKey((KeyType)key);
        }

        bool Map.containsValue(object value)
        {
          return this.containsValue((ValueType)value);
        }

        object Map.get(object key)
        {
          return this.get((KeyType)key);
        }

        Set<object> Map.keySet()
        {
          // Unlike keySet(), this keeps every key, since each one is an object.
          return new EnumerationToSet<object>(internalTable.Keys.OfType<object>());
        }

        int Map.size()
        {
          return this.size();
        }

        object Map.put(object key, object value)
        {
          // put returns the previous value, so Map.put does too.
          return this.put((KeyType) key, (ValueType) value);
        }

        object Map.remove(object key)
        {
          return this.remove((KeyType) key);
        }
    }

    /// <summary>
    /// Walks a fixed array from index 0. nextElement returns null once the array is exhausted, so a
    /// stored null and the end look the same to the caller.
    /// </summary>
    internal class ObjectEnumerator : Enumeration
    {
        int index;
        object[] objs;
        public ObjectEnumerator(object[] objs)
        {
            this.objs = objs;
            this.index = 0;
        }

        public bool hasMoreElements()
        {
            return index < objs.Length;
        }

        public object nextElement()
        {
            if (index < objs.Length)
                return objs[index++];
            else
                return null;
        }
    }
	
    /**
	 * Hash map is an emulation of the Java class 
	 */ 
	public class HashMap<KeyType, ValueType> : Hashtable<KeyType, ValueType>, Map<KeyType, ValueType>
	{		
		/**
		 * Standard constructor
		 */
		public HashMap()
		{
		}
		
        /// <summary>
        /// The size goes to Hashtable(int), which ignores it, and loadFactor is not used.
        /// </summary>
        public HashMap(int size)
            : base(size)
        {
        }

        public HashMap(int size, float loadFactor)
            : base(size)
        {
        }

        public HashMap(HashMap<KeyType, ValueType> other)
        {
            // Clone makes a shallow copy: keys and values are shared, but later puts and removes
            // on either map leave the other unchanged.
            this.internalTable = (System.Collections.Hashtable) other.internalTable.Clone();
        }
        /// <summary>
        /// Hides the inherited values() and returns the same kind of live view.
        /// </summary>
        public Collection<ValueType> values()
        {
            return new Enumerable2Iterable<ValueType>(internalTable.Values);
        }

        public void putAll(Map<KeyType, ValueType> other)
        {

        }
	}
    /// <summary>
    /// With both types fixed to object, every cast in the explicit Map members succeeds.
    /// </summary>
    public class Hashtable: Hashtable<object, object>
    {
        public Hashtable()
        {
        }
        public Hashtable(int capacity) : base(capacity)
        {
        }
    }
    public class HashMap : HashMap<object, object>
    {
        public HashMap()
        {
        }
        public HashMap(int size)
            : base(size)
        {
        }
    }
}
