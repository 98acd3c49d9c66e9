namespace dradevex.map
{
	/// <summary>
	/// Why a tree entry reports a change to its parents.
	/// </summary>
	public enum TreeChangeReaseon
	{
		/// <summary>A child was added below the entry or removed from it.</summary>
		ChildChanged,
		/// <summary>The entry itself was taken out of the tree.</summary>
		RemovedNode,
		/// <summary>The entry was renamed.</summary>
		NameChanged
	}
}
