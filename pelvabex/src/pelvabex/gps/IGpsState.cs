namespace pelvabex.gps
{
	/// <summary>
	/// States of a GPS receiver. They are the location provider's state codes
	/// (ILocationProviderImpl), since LocationProvider.getState reports the receiver's state.
	/// </summary>
	public class IGpsState
	{
		public const int CONNECTED_FIX = shared.valderen.location.ILocationProviderImpl.AVAILABLE;
		public const int CONNECTED_NO_FIX = shared.valderen.location.ILocationProviderImpl.TEMPORARILY_UNAVAILABLE;
		public const int OFF = shared.valderen.location.ILocationProviderImpl.OUT_OF_SERVICE;
	}
}
