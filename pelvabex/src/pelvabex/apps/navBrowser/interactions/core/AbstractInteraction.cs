/*
 * Base for named interactions that register in init and unregister in uninit; the name appears in
 * ToString for logs.
 */
using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.apps.navBrowser.interactions.core {
	public abstract class AbstractInteraction : java.lang.ObjectJava {
		public string name;

		protected AbstractInteraction(string name) {
			this.name = name;
		}

		public override string ToString() {
			return "Interaction:" + name;
		}

		public abstract void init(InteractionContext context);

        public abstract void uninit(InteractionContext context);
	}
}
