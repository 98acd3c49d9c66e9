/*
 * Extends ILocation with an int quality, the isNewGpRmc and isNewGpGga flags, and
 * cloneGpsInformation, which returns another IGpsInformation.
 */
using pelvabex.location;
using pelvabex.util;
using pelvabex.gps;
using valderen.location;
using valderen.microedition.location;
using valderen.services;
using valderen.mapobject.store.mapper;
using pelvabex.map;
using pelvabex.license;
using pelvabex.gui;

namespace pelvabex.gps {
	public interface IGpsInformation : ILocation {


		int getQuality();

		bool isNewGpRmc();

		bool isNewGpGga();

		IGpsInformation cloneGpsInformation();
	}
}
