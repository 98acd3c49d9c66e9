using System;
using System.Net.Sockets;
using System.Windows.Forms;
using java.lang;
using java.io;
using java.util;
using pelvabex.os.json;
using pelvabex.util;
using pelvabex.os.transport;
using pelvabex.os.platform;
using pelvabex.io;
using pelvabex.os.gps;
using com.bw.map;
using com.bw.core;
using pelvabex.os.io;
using pelvabex.os.threads;
using javax.xml.parsers;

namespace pelvabex.apps.common
{
	public class IMenuImpl
	{
		///foerdert redundanz, also besser Application.NoDescription nutzen
		public const String NoDescription = null;
	}
}
