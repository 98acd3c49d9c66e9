/*
 * Collects name/value pairs and renders them as a URL query string, which RestEndPoint appends to
 * the endpoint URL for GET requests.
 */
using java.lang;
using java.util;
using shared.valderen.json;
using shared.valderen.util;

namespace shared.valderen.web {
	public class UrlParameterDto : java.lang.ObjectJava, ConvertibleToString {
		public Map<string, string> props;
		void initMembers() {
			props = new HashMap<string, string>();
		}
		public UrlParameterDto() {
			initMembers();
		}
		/// <summary>
		/// A second add with the same name replaces the earlier value.
		/// </summary>
		public virtual UrlParameterDto add(string name, string value) {
			props.put(name, value);
			return this;
		}
		public virtual UrlParameterDto add(UserCredentials credentials) {
			add("userName", credentials.getUser());
			add("password", credentials.getPassword());
			return this;
		}
		/// <summary>
		/// Encodes each name and value and joins the pairs with '&amp;' after a leading '?'. a=1
		/// and b=2 give "?a=1&amp;b=2" or "?b=2&amp;a=1", because the order follows the HashMap,
		/// not insertion. With no pairs the result is just "?".
		/// </summary>
		public virtual string getString() {
			StringBuilder sb = new StringBuilder();
			{
				foreach (string name in props.keySet()) {
					if (sb.Length() > 0) {
						sb.append("&");
					}
					string value = props.get(name);
					sb.append(CrossPlatformUrlEncoder.encode(name));
					sb.append("=");
					sb.append(CrossPlatformUrlEncoder.encode(value));
				}
			}
			return "?" + sb.ToString();
		}
	}
}
