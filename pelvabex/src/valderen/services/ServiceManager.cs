/*
 * Exposes one shared ServiceManager through me(). initStatic() clears it, after which me() returns
 * null.
 */
using pelvabex.gui;
using pelvabex.util;


namespace valderen.services {
	public class ServiceManager : ServiceManagerDefault {
		
		public static ServiceManagerDefault me() {
			return Instance;
		}
		new private static ServiceManager Instance = new ServiceManager();
		public static void initStatic() {
			Instance = null;
		}
	}
}
