/*
 * Declares one public string constant, NoDescription, whose value is null, so an absent
 * description can be referred to by name.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using java.lang;
using java.io;
using java.util;
using pelvabex.util;
using pelvabex.io;
using javax.xml.parsers;

namespace pelvabex.apps.common
{
	/// <summary>
	/// Has no methods or instance state; NoDescription is a compile-time constant read through the
	/// class name.
	/// </summary>
	public class IMenuImpl
	{
		///foerdert redundanz, also besser Application.NoDescription nutzen
		public const String NoDescription = null;
	}
}
