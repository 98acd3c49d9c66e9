using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dradevex;
using dradevex.gui;
using NUnit.Framework;

namespace services
{
	/// <summary>
	/// A file's places, read by a location-provider plug-in, are listed with their coordinate in
	/// the format chosen: degrees, degrees and minutes, degrees minutes seconds.
	/// </summary>
	[Apartment(ApartmentState.STA)]
	public class NamedLocationsTest
	{
		[Test]
		public void coordinatesAreShownInEachFormat()
		{
			string file = Path.Combine(AppDirectorySetUp.AppDir, "places.txt");
			File.WriteAllLines(file, new[] { "Gipfel;47.2625;-11.5", "Punkt;-0.01;0.5" });
			var line = typeof(PlacesProvider).Assembly.Location + ";0;" + typeof(PlacesProvider).FullName + ";Orte;txt;dradevex.INamedLocationProvider";
			using (var form = new NamedLocationsForm(file, new TypeDescription_INamedLocationProvider(new TypeDescription(line))))
			{
				form.Show();
				ComboBox format = form.Controls.OfType<ComboBox>().Single();
				ListView list = form.Controls.OfType<ListView>().Single();
				Func<int, string> shown = f =>
				{
					format.SelectedIndex = f;
					return string.Join(" | ", list.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text));
				};
				Assert.AreEqual("Gipfel B: 47°15'45.00'' L: -11°30'00.00'' | Punkt B: -00°00'36.00'' L: 00°30'00.00''", shown(3));
				Assert.AreEqual("Gipfel B: 47°15'45'' L: -11°30'00'' | Punkt B: -00°00'36'' L: 00°30'00''", shown(2));
				Assert.AreEqual("Gipfel B: 47°15.7500' L: -11°30.0000' | Punkt B: -00°00.6000' L: 00°30.0000'", shown(1));
				Assert.AreEqual("Gipfel B: 47.262500° L: -11.500000° | Punkt B: -00.010000° L: 00.500000°", shown(0));
			}
		}
	}

	/// <summary>
	/// A location-provider plug-in as PluginManagerNet finds them: lines "name;lat;lon".
	/// </summary>
	public class PlacesProvider : INamedLocationProvider
	{
		private string[] mLines;
		private int mNext;

		public static string getPluginDescription() { return "Orte"; }

		public static string[] getPluginFileExtentions() { return new[] { "txt" }; }

		public PlacesProvider(string file) { mLines = File.ReadAllLines(file); }

		public INamedLocation moveNext() { return mNext < mLines.Length ? new Place(mLines[mNext++].Split(';')) : null; }

		public void reset() { mNext = 0; }

		public NamedLocationProviderProperties getProperties() { return new NamedLocationProviderProperties(); }

		public void Dispose() { }

		private class Place : INamedLocation
		{
			private string[] mFields;

			public Place(string[] fields) { mFields = fields; }

			public Coordinate getCoordinate()
			{
				return new Coordinate(double.Parse(mFields[1], CultureInfo.InvariantCulture), double.Parse(mFields[2], CultureInfo.InvariantCulture), 0);
			}

			public string getName() { return mFields[0]; }

			public string getDescription() { return ""; }

			public string getInfoUrl() { return null; }

			public string getCountryCode() { return null; }

			public LocationType getLocationType() { return LocationType.Undefined; }
		}
	}
}
