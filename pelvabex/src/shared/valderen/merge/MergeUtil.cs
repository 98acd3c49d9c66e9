/*
 * Combines two values. A null on one side yields the other value; two values where the first is
 * IMergeable merge through the first; any other pair throws.
 */
using java.lang;
namespace shared.valderen.merge
{
	public class MergeUtil : ObjectJava
	{
		public static T merge<T>(T t1, T t2) where T : class
		{
			if (t1 == null)
			{
				return t2;
			}
			else if (t2 == null)
			{
				return t1;
			}
			else if (t1 is IMergeable)
			{
				return (T) ((IMergeable) t1).merge((IMergeable)t2);
			}
			else
			{
				throw new RuntimeException("Merge not possible " + t1 + " /  " + t2);
			}
		}
	}
}
