using System;
using System.IO;
using System.Reflection;

namespace java.lang {
	/// <summary>
	/// Java's Class over a .NET Type; a typeof(X) converts to it.
	/// </summary>
	public class Class : ObjectJava {
		public readonly Type NativeType;

		private Class(Type type) {
			NativeType = type;
		}

		public static Class getInstance(Type type) {
			return type == null ? null : new Class(type);
		}

		public static implicit operator Class(Type type) {
			return getInstance(type);
		}

		/// <summary>
		/// Finds the class by its full name in the loaded assemblies; ClassNotFoundException if
		/// none has it.
		/// </summary>
		public static Class forName(string name) {
			Type type = Type.GetType(name);
			if (type == null) {
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
					type = assembly.GetType(name);
					if (type != null) break;
				}
			}
			if (type == null) throw new ClassNotFoundException(name);
			return new Class(type);
		}

		public virtual object newInstance() {
			return Activator.CreateInstance(NativeType);
		}

		public virtual string getName() {
			return NativeType.FullName;
		}

		public virtual bool isInstance(object obj) {
			return NativeType.IsInstanceOfType(obj);
		}

		public virtual bool isAssignableFrom(Class other) {
			return NativeType.IsAssignableFrom(other.NativeType);
		}

		/// <summary>
		/// A resource named by path ("/x/y.png"): the assembly's embedded resource of that name,
		/// else the file res/x/y.png beside the program; null if neither exists.
		/// </summary>
		public virtual java.io.InputStream getResourceAsStream(string path) {
			string name = path.TrimStart('/', '\\');
			Assembly assembly = NativeType.Assembly;
			string dotted = name.Replace('/', '.').Replace('\\', '.');
			foreach (string res in assembly.GetManifestResourceNames()) {
				if (res == dotted || res.EndsWith("." + dotted)) {
					return new java.io.InputStream(assembly.GetManifestResourceStream(res));
				}
			}
			string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "res"), name);
			if (File.Exists(file)) {
				return new java.io.InputStream(File.OpenRead(file));
			}
			return null;
		}

		public static bool operator ==(Class a, Class b) {
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return ReferenceEquals(a, b);
			return a.NativeType == b.NativeType;
		}

		public static bool operator !=(Class a, Class b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Class && ((Class)obj).NativeType == NativeType;
		}

		public override int GetHashCode() {
			return NativeType.GetHashCode();
		}

		public override string ToString() {
			return (NativeType.IsInterface ? "interface " : "class ") + getName();
		}
	}
}
