using shared.valderen.lang;
using shared.valderen.util;
using valderen.util;

namespace pelvabex.util
{
	/// <summary>
	/// The program's name and build version, as the host hands them in through LibMain's context,
	/// for the about box, headers and error reports.
	/// </summary>
	public class BuildInfo : java.lang.ObjectJava
	{
		public static string getVersion()
		{
			ILibInitContext context = LibMain.getContext();
			return context != null ? context.getBuildVersion() : "";
		}

		public static string getVendor()
		{
			ILibInitContext context = LibMain.getContext();
			return context != null ? context.getVendorString() : "";
		}

		/// <summary>One line: name and version.</summary>
		public static string getVersionsInfo()
		{
			return getVendor() + " " + getVersion();
		}

		/// <summary>Name, version and platform, one a line.</summary>
		public static string getInfo()
		{
			return getVendor() + "\n" + StringTable.mVersionInfo + ": " + getVersion() + "\n" + System.Environment.OSVersion + "\n";
		}

		/// <summary>The build as "name=value" properties, each followed by sep.</summary>
		public static string getInfoProperties(string sep)
		{
			return "version=" + getVersion() + sep + "vendor=" + getVendor() + sep;
		}

		public static void about()
		{
			pelvabex.gui.AlertBox.showInfo(StringTable.mCmdAbout, getInfo());
		}
	}
}
