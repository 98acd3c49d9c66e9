namespace java.util {
	/// <summary>
	/// Java's Map of untyped keys and values.
	/// </summary>
	public interface Map {
		void clear();
		bool containsKey(object key);
		bool containsValue(object value);
		object get(object key);
		Set<object> keySet();
		int size();
		object put(object key, object value);
		object remove(object key);
	}

	/// <summary>
	/// Java's Map of typed keys and values; seen untyped it is a Map.
	/// </summary>
	public interface Map<K, V> : Map {
		bool containsKey(K key);
		V get(K key);
		V put(K key, V value);
		new V remove(object key);
		bool isEmpty();
		new Set<K> keySet();
		Collection<V> values();
		Set<MapImpl.Entry<K, V>> entrySet();
	}
}
