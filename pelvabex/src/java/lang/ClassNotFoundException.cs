/*
 * Runtime exception for a type that cannot be found, with an optional message.
 */
namespace java.lang {
	public class ClassNotFoundException : RuntimeException {
		public ClassNotFoundException() { }
        public ClassNotFoundException(string exc) : base(exc){}
	}
}
