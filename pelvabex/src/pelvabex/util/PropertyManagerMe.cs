using java.lang;
using pelvabex.gui;
using pelvabex.util.property;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;

namespace pelvabex.util
{
	/// <summary>
	/// The program's settings: string properties kept in a record store (on disk), with a default
	/// value and type info registered per property. Item states of the UI are kept in the same
	/// store under their state id.
	/// </summary>
	public class PropertyManagerMe : java.lang.ObjectJava, IPropertyManager, ItemStateStorage
	{
		public const string RECORD_STORE_NAME = "properties";

		private static PropertyManagerMe mThis;

		/// <summary>Listener that tells the user a changed property takes effect after a restart.</summary>
		public static IPropertyListener RESTART_REQUIRED = new RestartRequiredListener();

		/// <summary>Type info of every property that was never registered; such properties are hidden.</summary>
		public PropertyTypeInfo mDefaultTypeInfo = new PropertyTypeInfo(PropertyTypeInfo.GRP_NO, PropertyTypeInfo.TYPE_STRING, PropertyTypeInfo.FLAG_HIDDEN, "", "");

		/// <summary>name -> PropertyEntry holding the stored value and its record id</summary>
		private MyHashtable mValues = new MyHashtable();
		/// <summary>name -> PropertyEntry holding the type info and, as its string, the default value</summary>
		private MyHashtable mTypeInfos = new MyHashtable();
		private IPropertyStorage mStorage;

		public PropertyManagerMe(IPropertyStorage storage)
		{
			mStorage = storage;
			try
			{
				mStorage.loadProperties(mValues);
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("loading properties failed", e);
			}
		}

		public static PropertyManagerMe getInstance()
		{
			if (mThis == null)
			{
				mThis = new PropertyManagerMe(new PropertyStoreRecordStore(RECORD_STORE_NAME, true));
			}
			return mThis;
		}

		public static void initStatic()
		{
			mThis = null;
		}

		/// <summary>
		/// Stores the value at once. An empty value resets the property to its default. The
		/// listener of the property's type info hears of the change.
		/// </summary>
		public virtual void setProperty(string name, string value)
		{
			PropertyEntry entry;
			lock (this)
			{
				entry = (PropertyEntry) mValues.get(name);
				if (entry == null)
				{
					entry = new PropertyEntry(value, -1);
					mValues.put(name, entry);
				}
				else
				{
					entry.mString = value;
				}
				mStorage.storeProperty(mValues, name, entry);
			}
			PropertyTypeInfo type_info = getPropertyTypeInfo(name);
			if (type_info.mListener != null)
			{
				type_info.mListener.propertyChanged(name);
			}
		}

		/// <summary>The stored value, or the registered default while none (or an empty one) is stored.</summary>
		public virtual string getProperty(string name)
		{
			PropertyEntry entry = (PropertyEntry) mValues.get(name);
			if (entry != null && entry.mString != null && entry.mString.Length > 0)
			{
				return entry.mString;
			}
			PropertyEntry type_entry = (PropertyEntry) mTypeInfos.get(name);
			return type_entry != null ? type_entry.mString : null;
		}

		/// <summary>The value getProperty(name) gives, or defaultValue when that is unset or empty.</summary>
		public virtual string getProperty(string name, string defaultValue)
		{
			string value = getProperty(name);
			return value != null && value.Length > 0 ? value : defaultValue;
		}

		/// <summary>0 when the property is unset or no whole number ("#"/"0x" mean hex).</summary>
		public virtual int getPropertyInt(string name)
		{
			string value = getProperty(name);
			if (value == null || value.Length == 0)
			{
				return 0;
			}
			try
			{
				return MyHashtable.parseInt(value.Trim());
			}
			catch (System.Exception)
			{
				return 0;
			}
		}

		public virtual bool getPropertyBool(string name)
		{
			return getPropertyBool(name, false);
		}

		public virtual bool getPropertyBool(string name, bool defaultValue)
		{
			string value = getProperty(name);
			if (value == null || value.Length == 0)
			{
				return defaultValue;
			}
			return value.ToLower().Equals("true");
		}

		public virtual void setPropertyTypeInfo(string name, string default_value, PropertyTypeInfo type_info)
		{
			PropertyEntry type_entry = new PropertyEntry(type_info);
			type_entry.mString = default_value;
			mTypeInfos.put(name, type_entry);
		}

		/// <summary>mDefaultTypeInfo for a property that was never registered.</summary>
		public virtual PropertyTypeInfo getPropertyTypeInfo(string name)
		{
			PropertyEntry type_entry = (PropertyEntry) mTypeInfos.get(name);
			return type_entry != null && type_entry.mTypeInfo != null ? type_entry.mTypeInfo : mDefaultTypeInfo;
		}

		/// <summary>
		/// A list of values under one name: the name holds the count, "name.i" the i-th value.
		/// </summary>
		public virtual void setPropertyMulti(string name, string[] values)
		{
			setProperty(name, values != null ? values.Length.ToString() : "");
			if (values != null)
			{
				for (int i = 0; i < values.Length; i++)
				{
					setProperty(name + "." + i, values[i]);
				}
			}
		}

		/// <summary>null when the list was never stored.</summary>
		public virtual string[] getPropertyMulti(string name)
		{
			string count = getProperty(name);
			if (count == null || count.Length == 0)
			{
				return null;
			}
			int n = getPropertyInt(name);
			string[] values = new string[n];
			for (int i = 0; i < n; i++)
			{
				values[i] = getProperty(name + "." + i);
			}
			return values;
		}

		/// <summary>
		/// Names of the registered and the stored properties whose group is in group_id
		/// (GRP_ANY: all).
		/// </summary>
		public virtual java.util.Enumeration<string> getProperties(int group_id)
		{
			java.util.Vector<string> names = new java.util.Vector<string>();
			lock (this)
			{
				addNames(names, mTypeInfos, group_id);
				addNames(names, mValues, group_id);
			}
			return names.elements();
		}

		private void addNames(java.util.Vector<string> names, MyHashtable table, int group_id)
		{
			var keys = table.getHash().keys();
			while (keys.hasMoreElements())
			{
				string name = (string) keys.nextElement();
				if (names.contains(name))
				{
					continue;
				}
				int group = getPropertyTypeInfo(name).mGroupId;
				if (group_id == PropertyTypeInfo.GRP_ANY || (group & group_id) != 0)
				{
					names.addElement(name);
				}
			}
		}

		/// <summary>Every property as "name=value", one a line.</summary>
		public virtual string getAllProperties()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			java.util.Enumeration<string> names = getProperties(PropertyTypeInfo.GRP_ANY);
			while (names.hasMoreElements())
			{
				string name = names.nextElement();
				sb.append(name).append("=").append(getProperty(name)).append("\n");
			}
			return sb.toString();
		}

		public override string ToString()
		{
			return getAllProperties();
		}

		public virtual string getItemState(string stateId)
		{
			return getProperty(stateId);
		}

		public virtual void setItemState(string stateId, string state)
		{
			setProperty(stateId, state);
		}

		private class RestartRequiredListener : IPropertyListener
		{
			public virtual void propertyChanged(string name)
			{
				AlertBox.showInfo(name, StringTable.mPropertyRequiresRestart);
			}
		}
	}
}
