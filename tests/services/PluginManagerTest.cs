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
	/// its own), with this test assembly as the plug-in (it holds PlacesProvider).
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
			System.Console.WriteLine(picked.getDescription() + "": "" + places.moveNext().getName());
	}
}";

		[Test]
		public void aPluginIsFoundListedAndPickedForAFile()
		{
			string dir = Path.Combine(AppDirectorySetUp.AppDir, "Program");
			string pluginDir = Path.Combine(dir, "plugins", "net");
			Directory.CreateDirectory(pluginDir);
			string plugin = Path.Combine(pluginDir, "Orte.Plugin.dll");
			File.Copy(typeof(PlacesProvider).Assembly.Location, plugin);
			File.Copy(Path.Combine(StandIns.Bin, "lanvovo_sdk.dll"), Path.Combine(dir, "lanvovo_sdk.dll"));
			var options = new CompilerParameters(new[] { Path.Combine(StandIns.Bin, "ralrivel.exe"), Path.Combine(StandIns.Bin, "lanvovo_sdk.dll") }, Path.Combine(dir, "probe.exe"));
			options.GenerateExecutable = true;
			CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(options, PROGRAM);
			Assert.IsFalse(compiled.Errors.HasErrors, string.Join("\n", compiled.Output));
			string places = Path.Combine(AppDirectorySetUp.AppDir, "Gipfel.txt");
			File.WriteAllLines(places, new[] { "Großglockner;47.074531;12.694492" });

			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "probe.exe") + "\" \"" + places + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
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
			CollectionAssert.AreEqual(new[] { "Orte (*.txt)|*.txt", "Orte: Großglockner" },
				output.Split('\n').Where(l => l != "" && !Regex.IsMatch(l, @"^\d{4}-\d\d-\d\d ")), output + errors);

			long date = File.GetLastWriteTime(plugin).Ticks / 10000000;
			string[] cache = File.ReadAllLines(Path.Combine(home, "apemap", "lanvovo_plugins.txt"));
			CollectionAssert.AreEqual(new[] { plugin + ";" + date + ";services.PlacesProvider;Orte;txt;dradevex.INamedLocationProvider" },
				Array.ConvertAll(cache, l => l.Replace('\\', '/')));
		}
	}
}
