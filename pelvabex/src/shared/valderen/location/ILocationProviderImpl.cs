namespace shared.valderen.location
{
	/**
	 * Implementation dependent constants of a location provider.
	 */
	public class ILocationProviderImpl
	{
		/** possible states of the location provider */
		
		public const int STATE_NO_OVERRIDE = - 1;

        /// <summary>
        /// Values are not in declaration order: 1 to 7 are distinct states, and -1 lies outside
        /// them to mean no override.
        /// </summary>
        public const int AVAILABLE = 1;

        /** TYPE_NETWORK is available */
        public const int NET_AVAILABLE = 4;

        /** TYPE_GPS is temporarily unavailable */
        public const int TEMPORARILY_UNAVAILABLE = 2;

        /** both types are out of service */
        public const int OUT_OF_SERVICE = 3;

        /** GPS has been started */
        public const int GPS_STARTED = 5;

        /** Started from start app */
        public const int GPS_STARTED_FROM_START_APP = 6;

        /** GPS has been stopped */
        public const int GPS_STOPPED = 7;
	}
}
