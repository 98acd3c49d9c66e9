using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.CSharp;
using NUnit.Framework;

namespace services
{
	/// <summary>
	/// PluginManagerNet looks for location providers in plugins/net beside the program that
	/// runs, in that program and in lanvovo_sdk.dll, lists them in lanvovo_plugins.txt and picks
	/// one for a file. The program here is a small one made for the test (so that plugins/net is
	/// its own), with ralrivel.exe as the plug-in: its built-in provider reads a GPX file's
	/// waypoints, and a file of no known format has no provider.
	/// </summary>
	public class PluginManagerTest
	{
		private const string PROGRAM = @"
public static class Probe {
	public static void Main(string[] args) {
		dradevex.PluginManagerNet plugins = dradevex.PluginManagerNet.me();
		dradevex.TypeDescription_INamedLocationProvider picked = plugins.getNamedLocationProvider(args[0]);
		System.Console.WriteLine(dradevex.PluginManagerNet.getFileDialogExtentions(plugins.getNamedLocationProviders()));
		using (dradevex.INamedLocationProvider places = picked.create(args[0]))
			for (dradevex.INamedLocation place; (place = places.moveNext()) != null; )
				System.Console.WriteLine(picked.getDescription() + "": "" + place.getName() + "" "" + place.getCoordinate());
		System.Console.WriteLine(plugins.getNamedLocationProvider(args[1]) == null);
		System.Console.WriteLine(plugins.getNamedLocationProvider(System.IO.Path.ChangeExtension(args[1], null)) == null);
	}
}";

		[Test]
		public void aPluginIsFoundListedAndPickedForAFile()
		{
			string dir = Path.Combine(AppDirectorySetUp.AppDir, "Program");
			string pluginDir = Path.Combine(dir, "plugins", "net");
			Directory.CreateDirectory(pluginDir);
			string plugin = Path.Combine(pluginDir, "ralrivel.exe");
			File.Copy(Path.Combine(StandIns.Bin, "ralrivel.exe"), plugin);
			File.Copy(Path.Combine(StandIns.Bin, "lanvovo_sdk.dll"), Path.Combine(dir, "lanvovo_sdk.dll"));
			var options = new CompilerParameters(new[] { "ralrivel.exe", "lanvovo_sdk.dll", "lanvovo.dll" }.Select(f => Path.Combine(StandIns.Bin, f)).ToArray(), Path.Combine(dir, "probe.exe"));
			options.GenerateExecutable = true;
			CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, PROGRAM);
			Assert.IsFalse(compiled.Errors.HasErrors, string.Join("\n", compiled.Output));
			string places = Path.Combine(AppDirectorySetUp.AppDir, "Gipfel.gpx");
			File.WriteAllText(places, "<gpx><wpt lat=\"47.074531\" lon=\"12.694492\"><name>Großglockner</name></wpt><wpt lat=\"47.2625\" lon=\"11.3941\"><name>Hafelekar</name></wpt>"
				+ "<trk><trkseg><trkpt lat=\"47.26\" lon=\"11.39\"/></trkseg></trk></gpx>");
			string unknown = Path.Combine(AppDirectorySetUp.AppDir, "Gipfel.dat");
			File.WriteAllText(unknown, "Großglockner 47.074531 12.694492");

			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "probe.exe") + "\" \"" + places + "\" \"" + unknown + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			info.EnvironmentVariables["MONO_PATH"] = StandIns.Bin;
			// Its own home, so its settings and plug-in list go to home/apemap.
			string home = Path.Combine(AppDirectorySetUp.AppDir, "home");
			info.EnvironmentVariables["HOME"] = home;
			string output, errors;
			using (Process probe = Process.Start(info))
			{
				output = probe.StandardOutput.ReadToEnd();
				errors = probe.StandardError.ReadToEnd();
				probe.WaitForExit();
			}
			// Lines of the program's log start with the time; the rest is what the program printed.
			CollectionAssert.AreEqual(new[] { "Wegpunkte (*.gpx)|*.gpx|Wegpunkte (*.csv)|*.csv", "Wegpunkte: Großglockner 47.074531,12.694492", "Wegpunkte: Hafelekar 47.2625,11.3941", "True", "True" },
				output.Split('\n').Where(l => l != "" && !Regex.IsMatch(l, @"^\d{4}-\d\d-\d\d ")), output + errors);

			// Every assembly scanned is listed, those without a provider too, so the next start need not scan.
			Func<string, string> listed = f => f + ";" + File.GetLastWriteTime(f).Ticks / 10000000 + ";";
			string[] cache = File.ReadAllLines(Path.Combine(home, "apemap", "lanvovo_plugins.txt"));
			CollectionAssert.AreEqual(new[] { listed(plugin) + "dradevex.TrackWaypointProvider;Wegpunkte;gpx,csv;dradevex.INamedLocationProvider",
				listed(Path.Combine(dir, "probe.exe")) + ";;;", listed(Path.Combine(dir, "lanvovo_sdk.dll")) + ";;;" },
				Array.ConvertAll(cache, l => l.Replace('\\', '/')));
		}
	}
}
