/*
 * Validates a property against a list of allowed choices, accepted either by case-insensitive name
 * or by numeric index into the list. value2idx turns such a value into its index.
 */
using System;
using java.lang;

using pelvabex.lang;

namespace pelvabex.util
{
    public class PropertyValidatorChoice : PropertyValidator
    {

        public string[] mAllowedValues;

        public PropertyValidatorChoice()
        {
            mAllowedValues = null;
        }

        public PropertyValidatorChoice(string[] allowed_values)
        {
            mAllowedValues = allowed_values;
        }

        public virtual string[] getAllowedValues()
        {
            return mAllowedValues;
        }

        /// <summary>
        /// A matching name gives its position. Otherwise the text is parsed as an integer and
        /// returned without a range check, and unparsable text gives 0.
        /// </summary>
        public virtual int value2idx(string value)
        {
            string[] allowed_values = getAllowedValues();

            for (int i = 0; i < allowed_values.Length; ++i)
            {
                if (StringEx.equalsIgnoreCase(value, allowed_values[i]))
                {
                    return i;
                }
            }

            try
            {
                return IntegerJava.parseInt(value);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// A null list accepts everything. A number passes only from 0 to the list length minus 1.
        /// Only text that fails to parse records error info; an out-of-range number just returns
        /// false.
        /// </summary>
        public override bool validateValue(string value_str)
        {
            string[] allowed_values = getAllowedValues();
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

            try
            {
                int value = IntegerJava.parseInt(value_str);
                if ((value >= 0) && (value < allowed_values.Length))
                {
                    return true;
                }
            }
            catch (System.Exception)
            {
                setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Choice_Error, value_str));
                return false;
            }
            return false;
        }
    }
}//pelvabex.util
