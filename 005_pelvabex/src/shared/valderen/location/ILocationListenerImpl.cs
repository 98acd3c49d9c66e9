namespace shared.valderen.location
{
	/**
	 * This impl class should translate the implementation of the
	 * corresponding interface declaration to the proprietary API of a
	 * certain platform.
	 */
	public class ILocationListenerImpl
	{
		public const float QUALITY_UNDEF = 1000;
	}
}
