using System.Globalization;
using System.IO;

/// <summary>
/// Map files for the tests: the manifest header the map core reads, written at the start of the
/// file, with the vendor, the scale and an optional picture.
/// </summary>
public static class MapFiles
{
	public static string write(string file, string name, string vendor, int scale, double tlLat, double tlLon, double brLat, double brLon, string image = null)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		string header = string.Format(CultureInfo.InvariantCulture,
			"MapNickName={0}\nVendor={1}\nScale={2}\nRefPointTopLeftLat={3}\nRefPointTopLeftLon={4}\nRefPointBottomRightLat={5}\nRefPointBottomRightLon={6}\n",
			name, vendor, scale, tlLat, tlLon, brLat, brLon);
		if (image != null)
			header += "MapImage=" + image + "\n";
		File.WriteAllText(file, header + "\0binary map data");
		return file;
	}
}
