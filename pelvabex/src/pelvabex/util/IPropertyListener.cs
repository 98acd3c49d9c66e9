/*
 * Notified with the name of a property that changed.
 */
namespace pelvabex.util {
	public interface IPropertyListener {
		void propertyChanged(string name);
	}
}
