/*
 * Holds an NMS root string through a getter and setter pair.
 */
namespace shared.valderen.services {
    public interface INmsRootAware {
        void setNmsRoot(string nmsRoot);
        string getNmsRoot();
    }
}
