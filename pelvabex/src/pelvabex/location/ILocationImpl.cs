/*
 * Holds one constant, MTY_NETWORKBASED, set to bit 17 (131072).
 */
namespace pelvabex.location
{
	public class ILocationImpl
	{
		public const int MTY_NETWORKBASED = 1 << 17;
	}
}
