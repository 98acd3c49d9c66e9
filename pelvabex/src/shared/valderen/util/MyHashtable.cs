/*
 * Keeps string properties in a java.util.Hashtable. It is filled from a "key=value;key=value"
 * string or from a stream, read through typed getters that either throw or fall back to a default,
 * and written back as one key=value line per entry. The save and ToString methods walk keys(), so
 * a subclass that overrides keys() decides the output order.
 */
using System;
using System.IO;
using java.lang;
using shared.valderen.langjava;
using ParameterHash = pelvabex.util.ParameterHash;
using
System.Text;

namespace shared.valderen.util
{
	public class MyHashtable : ObjectJava {
		public java.util.Hashtable hashtable;

		public MyHashtable(int init_capacity) {
			hashtable = new java.util.Hashtable(init_capacity);
		}

		public MyHashtable() {
			hashtable = new java.util.Hashtable();
		}

		/// <summary>
		/// Splits on ';', skips blank segments and passes each remaining one to setValueString,
		/// which throws when a segment has no '='.
		/// </summary>
		public MyHashtable(string str) {
			hashtable = new java.util.Hashtable();
			
			string[] props = StringHelper.split(str, ';', 999);
			for (int i = 0; i < props.Length; i++)
			{
				if (StringEx.Length(StringEx.trim(props[i])) > 0) {
					setValueString(props[i]);
				}
			}
		}

		public virtual java.util.Hashtable getHash() {return hashtable;}

		/// <summary>
		/// Replaces every value with the processor's result; each value is cast to string, so a
		/// non-string value throws.
		/// </summary>
		public virtual void processValues(IFunction1<string, string> processor) {
			foreach (object key in keySet()) {
				string val = (string) get(key);
				hashtable.put(key, processor.getValue(val));
			}
		}

		public virtual object put(object key, object value)
		{
			return hashtable.put(key, value);
		}

		public virtual object get(object key)
		{
			return hashtable.get(key);
		}
		
		public virtual void putTyped(string key, string value)
		{
			put(key, value);
		}

		/// <summary>
		/// A missing key throws a RuntimeException naming the key; any other value is returned
		/// through ToString.
		/// </summary>
		public virtual string getThrow(string name)
		{
			object o = get(name);
			if (o == null) {
				throw new java.lang.RuntimeException(StringTable.mProperty + " \"" + name + "\" " + StringTable.mNotFound + "!");
			}
			
			return o.ToString();
		}

		public virtual string getString(string name)
		{
			object o = get(name);
			if (o == null) {
				return "";
			}
			return o.ToString();
		}

		public virtual string getString(string name, string defaultValue)
		{
			object o = get(name);
			if (o == null) {
				return defaultValue;
			}
			return o.ToString();
		}
		
		/// <summary>
		/// Tests the value, not the key: true only when get returns non-null.
		/// </summary>
		public virtual bool contains(string name) {
			if (get(name) != null) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Takes "#" or "0x" as a hex prefix and decimal otherwise: "#ff" and "0xff" both give 255.
		/// </summary>
		public static int parseInt(string val) {
			if (StringEx.startsWith(val, "#")) {
				return IntegerJava.parseInt(StringEx.substring(val, 1), 16);
			}
			
			if (StringEx.startsWith(val, "0x")) {
				return IntegerJava.parseInt(StringEx.substring(val, 2), 16);
			}
			return IntegerJava.parseInt(val);
		}
		
		/// <summary>
		/// Missing and malformed values throw different messages: getThrow reports the missing key,
		/// the catch reports a value that is not a whole number.
		/// </summary>
		public virtual int getIntThrow(string name)
		{
			string val = getThrow(name);
			try
			{
				return parseInt(val);
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(StringTable.mProperty + " \"" + name + "\" " + StringTable.mNotAWholeNumber + "!");
			}
		}

		public virtual ParameterHash getParameterHash(string name)
		{
			string val = (string) get(name);
			if (val == null) {
				return null;
			}
			ParameterHash pHash = new ParameterHash(val);
			
			return pHash;
		}

		public virtual int getInt(string name)
		{
			return getInt(name, 0);
		}

		/// <summary>
		/// A missing, empty or unparseable value gives defaultValue; getString turns a missing key
		/// into "", which the length check catches.
		/// </summary>
		public virtual int getInt(string name, int defaultValue)
		{
			string val = getString(name);
			if ((val == null) || (StringEx.Length(val) == 0)) {
				return defaultValue;
			}
			try
			{
				return parseInt(val);
			} catch (System.Exception e) {
				return defaultValue;
			}
		}
		
		/// <summary>
		/// Only "true" in any letter case counts; "yes", "1" or a missing key give false.
		/// </summary>
		public virtual bool getBool(string name)
		{
			string val = getString(name);
			if (val == null) {
				return false;
			}
			if (StringEx.Length(val) == 0) {
				return false;
			}
			return StringEx.toLowerCase(val).Equals("true");
		}

		/// <summary>
		/// Decimal only: unlike parseInt, the "#" and "0x" prefixes are not handled here.
		/// </summary>
		public virtual long getLongThrow(string name)
		{
			string val = getThrow(name);
			try
			{
				return Long.parseLong(val);
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(StringTable.mProperty + " \"" + name + "\" " + StringTable.mNotAWholeNumber + "!");
			}
		}

		/// <summary>
		/// Missing, empty or unparseable values all give 0.
		/// </summary>
		public virtual long getLong(string name)
		{
			string val = getString(name);
			if (val == null) {
				return 0L;
			}
			if (StringEx.Length(val) == 0) {
				return 0L;
			}
			try
			{
				return Long.parseLong(val);
			} catch (System.Exception e) {
				return 0L;
			}
		}

		public virtual float getFloatThrow(string name)
		{
			string val = getThrow(name);
			try
			{
				return FloatJava.parseFloat(val);
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(StringTable.mProperty + " \"" + name + "\" " + StringTable.mNotANumber);
			}
		}

		public virtual double getDoubleThrow(string name)
		{
			string val = getThrow(name);
			try
			{
				return DoubleJava.parseDouble(val);
			} catch (System.Exception e) {
				throw new java.lang.RuntimeException(StringTable.mProperty + " \"" + name + "\" " + StringTable.mNotANumber);
			}
		}

		public virtual double getDouble(string name, double defaultValue)
		{
			string val = getString(name);
			if ((val == null) || (StringEx.Length(val) == 0)) {
				return defaultValue;
			}
			try
			{
				return DoubleJava.parseDouble(val);
			} catch (System.Exception e) {
				return defaultValue;
			}
		}
		
		public virtual int getColorValueThrow(string name) {
			return StringHelper.hexColor2int(getThrow(name));
		}

		// key_and_value must be "key=value"
		public virtual void setValueString(string key_and_value) {
			// Throws unless the split yields exactly two parts; only the key is trimmed, so spaces
			// around the value are stored with it.
			string[] kv = StringHelper.split2(key_and_value, '=');
			if (kv.Length != 2) {
				throw new java.lang.IllegalArgumentException("MyHashtable.setValueString(\"" + key_and_value + "\") missing \"=\"?");
			}
			put(StringEx.trim(kv[0]), kv[1]);
		}

		public virtual java.util.Enumeration<object> keys()
		{
			return hashtable.keys();
		}

		public virtual void clear()
		{
			hashtable.clear();
		}

		public virtual bool containsKey(object key) {
			return hashtable.containsKey(key);
		}

		public virtual java.util.Set<object> keySet()
		{
			return hashtable.keySet();
		}

		public virtual int size()
		{
			return hashtable.size();
		}
		
		public virtual object remove(object key)
		{
			return hashtable.remove(key);
		}

		/// <summary>
		/// Collects matching keys first and removes them afterwards, so the key set is not changed
		/// while it is being walked; returns the removed keys.
		/// </summary>
		public virtual VectorNS<object> removeKeysStartingWith(string startPattern) {
			VectorNS<object> toRemove = new VectorNS<object>();
			foreach (object key in keySet()) {
				if (StringEx.startsWith(key.ToString(), startPattern)) {
					toRemove.add(key);
				}
			}
			foreach (object key in toRemove) {
				remove(key);
			}
			return toRemove;
		}

		/// <summary>
		/// One line per entry in keys() order; checkError is polled after each line and a failure
		/// raises IOException.
		/// </summary>
		public virtual void save(java.io.PrintStream pstream)
		{
			java.util.Enumeration<object> e = keys();
			while (e.hasMoreElements()) {
				object k = e.nextElement();
				pstream.println(k + "=" + @get(k));
				if (pstream.checkError()) {
					throw new java.io.IOException("Hash writing error!");
				}
			}
		}
		
		/// <summary>
		/// Each entry is preceded by CRLF and followed by ';'.
		/// </summary>
		public override string ToString() {
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			java.util.Enumeration<object> e = keys();
			while (e.hasMoreElements()) {
				object k = e.nextElement();
				buf.append("\r\n" + k + "=" + @get(k) + ";");
			}
			return buf.ToString();
		}

		public virtual void save(java.io.OutputStreamWriter writer)
		{
			java.util.Enumeration<object> e = keys();
			while (e.hasMoreElements()) {
				object k = e.nextElement();
				string line = "" + k + "=" + @get(k);
				writer.write(line, 0, StringEx.Length(line));
				writer.write("\r\n", 0, 2);
			}
		}
		
		/**
		 * @param propsOrdered Keep the order of the keys when writing to file, so we can always save if not really needed:
		 * we want no changes in properties that we didn't use or didn't change!
		 * @see #save(OutputStreamWriter)
		 */
		public virtual void save(java.io.OutputStreamWriter writer, VectorNS<string> propsOrdered) {
			// Writes only the listed keys, in list order; a key missing from the table
			// concatenates null, which yields "key=" with an empty value.
			foreach (var prop in propsOrdered) {
				string line = "" + prop + "=" + @get(prop);
				writer.write(line, 0, StringEx.Length(line));
				writer.write("\r\n", 0, 2);
			}
		}

		/// <summary>
		/// A null encoding uses the writer's default; the flush makes buffered characters reach bos
		/// before its bytes are taken.
		/// </summary>
		public virtual byte[] saveToBytes(string encoding) {
			java.io.ByteArrayOutputStream bos = new java.io.ByteArrayOutputStream();
			java.io.OutputStreamWriter writer;
			if (encoding != null) {
				writer = new java.io.OutputStreamWriter(bos, encoding);
			} else {
				writer = new java.io.OutputStreamWriter(bos);
			}
			save(writer);
			writer.flush();
			return bos.toByteArray();
		}

		/// <summary>
		/// Returns this so loading can be chained.
		/// </summary>
		public virtual MyHashtable load(java.io.InputStream dis)
		{
			load(dis, null);
			return this;
		}
		
		public virtual void load(java.io.InputStream dis, VectorNS<string> propertiesOrdered)
		{
			// Streams are always decoded as ISO-8859-1.
			load(new java.io.InputStreamReader(dis, "ISO-8859-1"), propertiesOrdered);
		}

		// must be used to keep the property order when saving
		public virtual void load(java.io.InputStreamReader reader, VectorNS<string> propertiesOrdered) {
			// Reads pairs until readProperty returns null; a repeated key is listed in
			// propertiesOrdered each time, while the table keeps the last value.
			shared.valderen.io.BufferedReader2 bufLineReader = new shared.valderen.io.BufferedReader2(reader);
			string[] keyValuePair = bufLineReader.readProperty();
			while (keyValuePair != null)
			{
				if (propertiesOrdered != null) {
					propertiesOrdered.addElement(keyValuePair[0]);
				}
				put(keyValuePair[0], keyValuePair[1]);
				keyValuePair = bufLineReader.readProperty();
			}
		}
	}
}
