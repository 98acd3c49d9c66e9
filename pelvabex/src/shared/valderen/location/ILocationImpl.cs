namespace shared.valderen.location
{
	/**
	 * Implementation dependent constants of a location.
	 */
	public class ILocationImpl {
		/**
		 * This class type denotes a network based location
		 */
		public const int MTY_NETWORKBASED = 0x020000 ;
	}
}
