namespace System {
	/// <summary>
	/// Java's Class members for a .NET Type (what ObjectEx.getClass() answers).
	/// </summary>
	public static class TypeEx {
		public static string getName(this Type type) {
			return type.FullName;
		}

		/// <summary>
		/// Class.getResourceAsStream for the class of an object's GetType().
		/// </summary>
		public static java.io.InputStream getResourceAsStream(this Type type, string path) {
			return java.lang.Class.getInstance(type).getResourceAsStream(path);
		}
	}
}
