namespace System {
	/// <summary>
	/// Java's Class.getName() for a .NET Type: the full name with its namespace.
	/// </summary>
	public static class TypeEx {
		public static string getName(this Type type) {
			return type.FullName;
		}
	}
}
