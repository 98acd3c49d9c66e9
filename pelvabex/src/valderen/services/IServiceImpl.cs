/*
 * Holds one string constant, FILE, with the value "file".
 */
namespace valderen.services
{
	public class IServiceImpl
	{
		public const string FILE = "file";
	}
}
