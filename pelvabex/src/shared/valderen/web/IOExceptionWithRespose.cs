/*
 * Carries the raw body of a failed HTTP response along with an IO exception. The body is parsed as
 * JSON only when first asked for, so callers can read its error and message fields. extractMessage
 * turns any exception into a message for the user: it prefers the server's message and falls back
 * to the exception's own text.
 */
using java.io;
using shared.valderen.json;
using shared.valderen.log;
using JSONObject = org.json.JSONObject;

namespace shared.valderen.web {
	public class IOExceptionWithRespose : java.io.IOException {
		public string response;
		public JSONObject jsonObject;
		public IOExceptionWithRespose(string s, string response) : base(s) {
			this.response = response;
		}
		public virtual string getResponse() {
			return response;
		}
		public virtual string getError() {
			return getJsonObject().getString("error");
		}
		public virtual string getErrorMessage() {
			return getJsonObject().getString("message");
		}
		/// <summary>
		/// Parses the response once and caches the result. If the body is not valid JSON, nothing
		/// is cached, so every call tries again and throws again.
		/// </summary>
		public virtual JSONObject getJsonObject() {
			if (jsonObject == null) {
				jsonObject = new JSONObject(response);
			}
			return jsonObject;
		}
		public override string ToString() {
			return base.ToString() + "\n" + response;
		}
		/// <summary>
		/// Logs the exception before choosing a text. If reading the server message fails, for
		/// example because of bad JSON or a missing key, the catch logs that second error and
		/// returns the original exception's message instead.
		/// </summary>
		public static string extractMessage(System.Exception e) {
			try {
				ValderenLogger.error(System.ExceptionEx.getMessage(e), e);
				if (e is IOExceptionWithRespose) {
					return ((IOExceptionWithRespose)e).getErrorMessage();
				}
				return System.ExceptionEx.getMessage(e);
			} catch (System.Exception e2) {
				ValderenLogger.error(System.ExceptionEx.getMessage(e2), e2);
				return System.ExceptionEx.getMessage(e);
			}
		}
	}
}
