using pelvabex.io;
using shared.valderen.util;

namespace pelvabex.util
{
	/// <summary>
	/// A settings profile: the properties of PropertyManagerMe written to a text file as
	/// "name=value", one a line, and set again from such a file.
	/// </summary>
	public class ProfileStorage : java.lang.ObjectJava
	{
		/// <summary>
		/// Writes every property whose type info has none of the excludeFlags (PropertyTypeInfo
		/// FLAG_*) set; the file is overwritten.
		/// </summary>
		public static void store(string fileName, int excludeFlags)
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			java.util.Enumeration<string> names = pm.getProperties(PropertyTypeInfo.GRP_ANY);
			while (names.hasMoreElements())
			{
				string name = names.nextElement();
				if ((pm.getPropertyTypeInfo(name).mFlags & excludeFlags) != 0)
				{
					continue;
				}
				string value = pm.getProperty(name);
				if (value != null)
				{
					sb.append(name).append("=").append(value).append("\n");
				}
			}
			FileIo.data2File(System.Text.Encoding.UTF8.GetBytes(sb.toString()), fileName);
		}

		/// <summary>Sets each "name=value" line of the file; other lines are skipped.</summary>
		public static void load(string fileName)
		{
			PropertyManagerMe pm = PropertyManagerMe.getInstance();
			string text = System.Text.Encoding.UTF8.GetString(FileIo.getFileData(fileName));
			foreach (string line in text.Split('\n'))
			{
				int sep = line.IndexOf('=');
				if (sep > 0)
				{
					pm.setProperty(line.Substring(0, sep), line.Substring(sep + 1).TrimEnd('\r'));
				}
			}
		}
	}
}
