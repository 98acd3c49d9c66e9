/*
 * Pairs a dradevex coordinate with a display name in a plain mutable holder; neither property is
 * checked, so either may be null.
 */
using valderen;
using dradevex;
using System;
using shared.valderen.mapobject;
using pelvabex.util;
using System.Windows.Forms;
using shared.valderen.util;
using dradevex.gui;
using shared.valderen.track;
using shared.valderen.io;
using shared.valderen.location;
using pelvabex.history;
using io = System.IO;
using pelvabex.map.descriptor;
using pelvabex.apps.common;
using pelvabex.apps.common.events;
using pelvabex.authentication;
using pelvabex.authentication.impl;
using amgui.sync;
using amgui.settings;
using pelvabex.nms;

namespace TileViewTest {
	public class NamedCoordinate {
		public dradevex.Coordinate Position { get; set; }
		public String Name { get; set; }
	}
}
