namespace pelvabex.util
{
/// <summary>
/// Checks the given value whether it is in the range of predefined values <br/>
/// </summary>
public abstract class PropertyValidator:java.lang.ObjectJava
{
	/// <summary>
	/// On failure, implementations can record a reason with setLastErrorInfo.
	/// </summary>
	public abstract bool validateValue(string value);
	
	public virtual string getLastErrorInfo()
	{
		return mLastErrorInfo;
	}
	
	public virtual void setLastErrorInfo(string error_info)
	{
		mLastErrorInfo = error_info;
	}
	
	/// <summary>
	/// Stays null until a validator sets it.
	/// </summary>
	public string mLastErrorInfo;
}
}
