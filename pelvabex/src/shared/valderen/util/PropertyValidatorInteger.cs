/*
 * Checks that a property value parses as an integer and, when a range is set, lies within it; on
 * failure it stores a filled-in error message through setLastErrorInfo.
 */
using System;

using shared.valderen.lang;

namespace shared.valderen.util
{

	public class PropertyValidatorInteger : PropertyValidator
	{
		public int mMinValue;
		public int mMaxValue;
		public bool mZeroReset;


		void initMembers()
		{
			mMinValue = 0;
			mMaxValue = 0;
		}
		public PropertyValidatorInteger()
		{
			initMembers();
		}

		public PropertyValidatorInteger(int min_value, int max_value)
		{
			initMembers();
			mMinValue = min_value;
			mMaxValue = max_value;
		}

		public PropertyValidatorInteger(int min_value, int max_value, bool zeroReset)
		{
			initMembers();
			mMinValue = min_value;
			mMaxValue = max_value;
			mZeroReset = zeroReset;
		}

		public override bool validateValue(String value_str)
		{
			try
			{
				int value_i = java.lang.IntegerJava.parseInt(value_str);
				// The range is only enforced when min is below max, so the default 0..0 accepts
				// any integer. Example with (5, 60, true): "0" passes through the zero exception,
				// "3" is too small and "61" is too big.
				if (mMinValue < mMaxValue)
				{
					if (mZeroReset && value_i == 0)
						return true;
					if (value_i < mMinValue)
					{
						setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_TooSmall, new String[]{value_str, "" + mMinValue}));
						return false;
					}
					if (value_i > mMaxValue)
					{
						setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_TooBig, new String[]{value_str, "" + mMaxValue}));
						return false;
					}
				}
			}
			catch (Exception e1)
			{
				// A value that fails to parse also fails, with the exception text in the message.
				setLastErrorInfo(StringHelper.replaceVariables(StringTable.mPropVal_Integer_Unkown, new String[]{value_str, ExceptionEx.getMessage(e1)}));
				return false;
			}
			return true;
		}

	}

}
