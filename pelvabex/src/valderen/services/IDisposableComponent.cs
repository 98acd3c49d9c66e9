/*
 * Component that can be disposed through disposeComponent.
 */
namespace valderen.services {

	public interface IDisposableComponent {
		
		void disposeComponent();

	}

}
