/*
 * Wraps a ready-made string so RestEndPoint sends it unchanged instead of serializing an object.
 */
using shared.valderen.json;

namespace shared.valderen.web {
	public class StringDto : java.lang.ObjectJava, ConvertibleToString {
		public string data;
		public StringDto(string data) {
			this.data = data;
		}
		public virtual string getString() {
			return data;
		}
	}
}
