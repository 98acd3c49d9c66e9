/*
 * A hash set whose merge returns a new set with the elements of both sets and leaves both inputs
 * unchanged.
 */
using java.util;
namespace shared.valderen.merge
{
	public class MergeableSet<T> : HashSet<T>, IMergeable where T : class
	{
	
		public MergeableSet(T p)
		{
			add(p);
			
		}
		
		public MergeableSet()
			: base()
		{
		}


		public virtual IMergeable merge(IMergeable other)
		{
			MergeableSet<T> result = new MergeableSet<T>();
			result.addAll(this);
			// other must be a MergeableSet of the same element type, or the cast throws.
			result.addAll((MergeableSet<T>)other);
			return result;
		}
	}
}
