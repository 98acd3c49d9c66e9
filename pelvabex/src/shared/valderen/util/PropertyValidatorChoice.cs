/*
 * Checks a property value against a list of allowed strings, accepting either one of the strings,
 * compared without regard to case, or its position in the list; a null list accepts everything.
 */
using System;

using shared.valderen.lang;

namespace shared.valderen.util
{

	public class PropertyValidatorChoice : PropertyValidator
	{
		public PropertyValidatorChoice()
		{
			mAllowedValues = null;
		}

		public PropertyValidatorChoice(String[] allowed_values)
		{
			mAllowedValues = allowed_values;
		}

		public virtual String[] getAllowedValues()
		{
			return mAllowedValues;
		}

		/// <summary>
		/// Maps a value to its list position, falling back to the value read as a number and then
		/// to 0, so "x" with no match gives 0.
		/// </summary>
		public virtual int value2idx(String value)
		{
			String[] allowed_values = getAllowedValues();
			for (int i = 0; i < allowed_values.Length; i++)
			{
				if (StringEx.equalsIgnoreCase(value, allowed_values[i]))
				{
					return i;
				}
			}
			try
			{
				return java.lang.IntegerJava.parseInt(value);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		public override bool validateValue(String value_str)
		{
			String[] allowed_values = getAllowedValues();
			if (allowed_values == null)
			{
				return true;
			}
			for (int i = 0; i < allowed_values.Length; i++)
			{
				if (StringEx.equalsIgnoreCase(value_str, allowed_values[i]))
				{
					return true;
				}
			}
			// Example with {"on","off"}: "OFF" and "1" pass, "2" fails without a message, and "x"
			// fails with the choice error message.
			try
			{
				int valueInt = java.lang.IntegerJava.parseInt(value_str);
				if (valueInt >= 0 && valueInt < allowed_values.Length)
				{
					return true;
				}
			}
			catch (Exception)
			{
				setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Choice_Error, new String[]{value_str}));
				return false;
			}
			return false;
		}

		public String[] mAllowedValues;
	}

}
