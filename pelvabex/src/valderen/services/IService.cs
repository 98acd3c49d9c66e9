/*
 * Base service contract with a service name and an active flag.
 */
using pelvabex.util;



namespace valderen.services
{
	public interface IService
	{
		string getServiceName();
		bool isActive();
	}

}
