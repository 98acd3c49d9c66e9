/*
 * Declares a single shared string constant whose value is file.
 */
namespace shared.valderen.services
{
    public class IServiceImpl
    {
        public const string FILE = "file";
    }
}
