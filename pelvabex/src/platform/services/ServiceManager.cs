/*
 * Holds a ServiceManager singleton created at type load and returned by me(). initStatic sets it
 * to null, after which me() returns null. No routing service is provided.
 */
using shared.valderen.microedition.io;
using shared.valderen.services;

namespace platform.services {

    public class ServiceManager : ServiceManagerDefault {

        public static ServiceManagerDefault me() { return Instance; }

        static ServiceManager Instance = new ServiceManager();

        public static void initStatic() {
            Instance = null;
        }
        public override IRoutingService getRoutingService() {
            return null;
        }
    }
}
