using pelvabex.location;
using pelvabex.util;

// Interface providing some normally not existing functions or some more extended features

namespace valderen.microedition.location {

	/// <summary>
	/// Location provider extras such as sensors and GPS permission state; the enable calls return a
	/// bool.
	/// </summary>
	public interface ILocationProviderEx {

		bool enableMagnetic(bool en);
		bool enablePressure(bool en);

		bool isGpsEnabledSystem();
		bool isGpsAllowedForApp();
		bool isGpsAllowedInBackground();
		bool hasGpsError();
	}

}
