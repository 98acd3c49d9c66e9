/*
 * Writes a GPX file with two waypoints, describes TrackWaypointProvider with a semicolon-separated
 * line naming its own assembly, and opens NamedLocationsForm on both. shown sets the format combo
 * to an index and joins each row's name and coordinate text.
 */
using System;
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
	/// A file's places, read by a location provider, are listed with their coordinate in
	/// the format chosen: degrees, degrees and minutes, degrees minutes seconds.
	/// </summary>
	[Apartment(ApartmentState.STA)]
	public class NamedLocationsTest
	{
		[Test]
		public void coordinatesAreShownInEachFormat()
		{
			string file = Path.Combine(AppDirectorySetUp.AppDir, "places.gpx");
			File.WriteAllText(file, "<gpx><wpt lat=\"47.2625\" lon=\"-11.5\"><name>Gipfel</name></wpt><wpt lat=\"-0.01\" lon=\"0.5\"><name>Punkt</name></wpt></gpx>");
			// The fields are the assembly path, 0, the type name, the description, the file
			// extension and the interface name.
			var line = typeof(TrackWaypointProvider).Assembly.Location + ";0;" + typeof(TrackWaypointProvider).FullName + ";Wegpunkte;gpx;dradevex.INamedLocationProvider";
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
				// Index 3 is degrees, minutes and seconds: 0.2625° × 60 = 15.75′ and 0.75′ × 60 =
				// 45″, and -0.01° becomes 0.6′, or 36″, with the minus sign kept on the 00
				// degrees.
				Assert.AreEqual("Gipfel B: 47°15'45.00'' L: -11°30'00.00'' | Punkt B: -00°00'36.00'' L: 00°30'00.00''", shown(3));
				Assert.AreEqual("Gipfel B: 47°15'45'' L: -11°30'00'' | Punkt B: -00°00'36'' L: 00°30'00''", shown(2));
				Assert.AreEqual("Gipfel B: 47°15.7500' L: -11°30.0000' | Punkt B: -00°00.6000' L: 00°30.0000'", shown(1));
				Assert.AreEqual("Gipfel B: 47.262500° L: -11.500000° | Punkt B: -00.010000° L: 00.500000°", shown(0));
			}
		}
	}
}
