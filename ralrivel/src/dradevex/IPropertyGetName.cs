namespace dradevex
{
	/// <summary>
	/// A settings group that can name its property as a dotted path below its parent's name.
	/// </summary>
	public interface IPropertyGetName
	{
		string getPropertyName(string parentName);
	}
}
