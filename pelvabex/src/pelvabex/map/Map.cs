/*
 * Declares a map type that adds nothing of its own: its constructor passes the host, descriptor
 * and component unchanged to MapBase, so all behaviour comes from there.
 */
using System;
using pelvabex.gui;
using Math=System.Math;
using java.io;
using valderen.services;
using pelvabex.gps;
using pelvabex.gui.@event;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map.overlay;
using pelvabex.map.overlay.importexport;
using pelvabex.map.overlay.style;
using pelvabex.track;
using pelvabex.util;
using valderen.util;
using pelvabex.map.descriptor;
namespace pelvabex.map
{
	
	public class Map : MapBase
	{
		public Map(IMapComponentHost mapComponentHost, MapDescriptor desc, Component comp) : 
			base(mapComponentHost, desc, comp) {}
	}
}
