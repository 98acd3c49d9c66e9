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

		/// <summary>
		/// Provider states as listeners see them: the provider's own (ILocationProviderImpl), the
		/// start and stop of the GPS, and none yet.
		/// </summary>
		public const int AVAILABLE = ILocationProviderImpl.AVAILABLE;
		public const int TEMPORARILY_UNAVAILABLE = ILocationProviderImpl.TEMPORARILY_UNAVAILABLE;
		public const int OUT_OF_SERVICE = ILocationProviderImpl.OUT_OF_SERVICE;
		public const int START = ILocationProviderImpl.GPS_STARTED;
		public const int STOPPED = ILocationProviderImpl.GPS_STOPPED;
		public const int UNDEFINED = ILocationProviderImpl.STATE_NO_OVERRIDE;

		/// <summary>
		/// The first fix after a start; a state of its own, next to the provider's.
		/// </summary>
		public const int LOCATION_FIRST_FIX = 8;
	}
}
