/*
 * Base for property value checks: subclasses implement validateValue and can store a message in
 * mLastErrorInfo for getLastErrorInfo to return.
 */
using System;

namespace shared.valderen.util
{

	public abstract class PropertyValidator : java.lang.ObjectJava
	{
		public abstract bool validateValue(String value);
		public String mLastErrorInfo;

		public virtual String getLastErrorInfo()
		{
			return mLastErrorInfo;
		}

		public virtual void setLastErrorInfo(String error_info)
		{
			mLastErrorInfo = error_info;
		}
	}

}
