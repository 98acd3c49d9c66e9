/*
 * Runtime exception for a failed cast; without arguments its message is "Cast Fehler".
 */
namespace java.lang {
	public class ClassCastException : RuntimeException {
		public ClassCastException()
			: base("Cast Fehler") {
		}

		public ClassCastException(string message)
			: base(message) {
		}
	}
}
