/*
 * Turns IMySerialize objects into "ClassName@text" strings, where the text is the object's own
 * string form, and back again by creating the class by name and calling fromString.
 */
using System;

using shared.valderen.util;
using pelvabex.bluetooth;

namespace pelvabex.util
{
	public class MyObjectSerializer : java.lang.ObjectJava
	{
		//--------------------------------------------------
		// Constants

		public const char mSeperator = '@';

		//--------------------------------------------------
		// Public

		public static String doObject2String(IMySerialize obj)
		{
			return TypeEx.getName(ObjectEx.getClass(obj)) + MyObjectSerializer.mSeperator + obj;
		}

		public static IMySerialize doString2Object(String str)
		{
			if (str == null)
			{
				throw new java.lang.RuntimeException("MyObjectSerializer.doString2Object(null) No String passed!");
			}
			String[] strs = StringHelper.split2(str, MyObjectSerializer.mSeperator);
			
			// Anything other than exactly two parts is rejected.
			if (strs.Length != 2)
			{
				throw new java.lang.RuntimeException("Invalid string representation, " + str);
			}
			
			IMySerialize obj = null;
			try
			{
				obj = MyObjectSerializer.createObject(strs[0]);
				obj.fromString(strs[1]);
			} catch (System.Exception e)
			{
				// Any failure to create or fill the object is rethrown as a RuntimeException
				// carrying the original message.
				throw new java.lang.RuntimeException(e.ToString());
			}
			return obj;
		}

		public static IMySerialize createObject(String class_name)
		{
			// This old class name is mapped to BtGpsReader instead of being loaded by name.
			if (class_name.Equals("pelvabex.bluetooth.BtReaderMe"))
			{
				// No backwards compatibility since BtReaderMe is removed
				return new BtGpsReader();
			}
			
			return createObjectClassloader(class_name);
		}

		public static IMySerialize createObjectClassloader(String class_name)
		{
			// Class.newInstance needs a public parameterless constructor.
			return (IMySerialize)java.lang.Class.forName(class_name).newInstance();
		}
	}
}
