/*
 * Validates a property string as an integer, optionally within an inclusive range, and records a
 * formatted error message through setLastErrorInfo when it rejects the value. The range check runs
 * only when the minimum is strictly below the maximum. The default constructor leaves both bounds
 * at zero, so it accepts any parseable integer. With zero reset enabled, a value of 0 passes even
 * when it lies outside the range.
 */
using System;
namespace pelvabex
{
	namespace util
	{
        using java.lang;
        using pelvabex.lang;

        public class PropertyValidatorInteger : PropertyValidator
        {
            public int mMinValue;
            public int mMaxValue;
            /// <summary>
            /// When true, 0 is accepted whatever the range; only the three-argument constructor
            /// sets it, and otherwise it stays false.
            /// </summary>
            public bool mZeroReset;
            //$ADD virtual(this, PropertyValidatorInteger, initMembers)
            private void initMembers()
            {
                this.mMinValue = 0;
                this.mMaxValue = 0;
            }
            
            //$ADD addConstructor(PropertyValidatorInteger)
            public PropertyValidatorInteger() : base()
            {
                initMembers();
            }
            
            //$ADD addConstructor(PropertyValidatorInteger)
            public PropertyValidatorInteger(int min_value, int max_value) : base()
            {
                initMembers();
                this.mMinValue = min_value;
                this.mMaxValue = max_value;
            }
            
            //$ADD addConstructor(PropertyValidatorInteger)
            public PropertyValidatorInteger(int min_value, int max_value, bool zeroReset) : base()
            {
                initMembers();
                this.mMinValue = min_value;
                this.mMaxValue = max_value;
                this.mZeroReset = zeroReset;
            }

            //$ADD virtualOverride(PropertyValidatorInteger, PropertyValidator, validateValue)
            public override bool validateValue(string value_str)
            {
                try
                {
                    int value2 = java.lang.IntegerJava.parseInt(value_str);
                    // Equal bounds turn checking off: with min 5 and max 5 every integer passes,
                    // not only 5, and a reversed range such as 20 to 10 also accepts everything.
                    if (this.mMinValue < this.mMaxValue)
                    {
                        // This is checked before the bounds. With range 10 to 20 and zero reset
                        // set, 0 is accepted while 5 is rejected as too small.
                        if (this.mZeroReset && value2 == 0)
                        {
                            return true;
                        }
                        if (value2 < this.mMinValue)
                        {
                            this.setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_TooSmall, new string[]
                {
                    value_str,
                    "" + this.mMinValue
                }));
                            return false;
                        }
                        if (value2 > this.mMaxValue)
                        {
                            this.setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_TooBig, new string[]
                {
                    value_str,
                    "" + this.mMaxValue
                }));
                            return false;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception from parsing, such as for an empty or non-numeric string, ends
                    // here. The message carries the input and the exception text, and the method
                    // returns false.
                    this.setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_Unkown, new string[]
            {
                value_str,
                System.ExceptionEx.getMessage(e)
            }));
                    return false;
                }
                return true;
            }
        } //class
    } //package
} //package
