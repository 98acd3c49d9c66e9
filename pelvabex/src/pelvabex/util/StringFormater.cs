/*
 * Compiles a template once into text segments and placeholder letters, then fills X, Y and Z with
 * integers.
 */
namespace pelvabex.util
{
	public class StringFormater : java.lang.ObjectJava
	{

	public string[] mStringSegments;
	public char[] mStringVariables;

	/// <summary>
	/// Every segment after the first begins with its placeholder letter, which is split off; e.g.
	/// segments "a", "X-", "Yb" give letters X, Y and texts "-", "b".
	/// </summary>
	public StringFormater(string template)
	{
		string[] stringSegments = StringHelper.split(template, '@', 'c');
		mStringVariables = new char[stringSegments.Length];
		mStringSegments = stringSegments;
		for (int i = 1; i < stringSegments.Length; i++)
		{
			mStringVariables[i] = StringEx.charAt(mStringSegments[i], 0);
			mStringSegments[i] = StringEx.substring(mStringSegments[i], 1);
		}
	}

	public virtual string formatXyz(int x, int y, int z)
	{
		java.lang.StringBuffer sb = new java.lang.StringBuffer();
		sb.append(mStringSegments[0]);
		// With that template, formatXyz(3, 4, 5) gives "a3-4b"; an unknown letter adds no number
		// but keeps its text.
		for (int i = 1; i < mStringSegments.Length; i++)
		{
			char variable = mStringVariables[i];
			if (variable == 'X')
			{
				sb.append(x);
			}
			else if (variable == 'Y')
			{
				sb.append(y);
			}
			else if (variable == 'Z')
			{
				sb.append(z);
			}
			sb.append(mStringSegments[i]);
		}
		return sb.ToString();
	}
	}
}
