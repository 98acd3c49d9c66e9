using System.Collections.Generic;

namespace java.lang {
	/// <summary>
	/// Something that hands out an Iterator over its elements; foreach walks it through
	/// IEnumerable.
	/// </summary>
	public interface Iterable<T> : IEnumerable<T> {
		java.util.Iterator<T> iterator();
	}
}
