/*
 * Holds one config step as an operation string, which getOperationUrl wraps in a new ReceivedUrl
 * on each call.
 */
namespace pelvabex.apps.navBrowser.config {
	using ReceivedUrl = shared.valderen.web.ReceivedUrl;
	public class ConfigControlDataStep : java.lang.ObjectJava {
		public string operation;
		public ConfigControlDataStep(string operation) {
			this.operation = operation;
		}
		public virtual string getOperation() {
			return operation;
		}
		public virtual ReceivedUrl getOperationUrl() {
			return new ReceivedUrl(operation);
		}
		public override string ToString() {
			return operation;
		}
	}
}
