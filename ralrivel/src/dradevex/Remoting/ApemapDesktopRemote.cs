/*
 * Exposes a remoting object through which another local program can ask this running instance for
 * its executable path, have it open a map file in the mobile-phone export form, and press that
 * form's extended button. Work on forms is marshalled onto their UI thread with Invoke.
 */
using System;
using System.Windows.Forms;
using dradevex.Threading;
using System.Threading;
using dradevex.gui;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace dradevex.Remoting
{
	public class ApemapDesktopRemote : MarshalByRefObject
	{
		private delegate bool DelCondition();

		public const string ObjectUri = "ApemapDesktopRemote";

		/// <summary>
		/// Serves this object to programs on this computer at tcp://127.0.0.1:PORT/ApemapDesktopRemote,
		/// the port from the settings ([remoting] port, else 50505). A second running program
		/// finds the port taken and serves nothing.
		/// </summary>
		public static void registerChannel() {
			int port;
			if (!int.TryParse(Properties.inst().getString("remoting", "port"), out port)) {
				port = 50505;
			}
			try {
				System.Collections.Hashtable props = new System.Collections.Hashtable();
				props["port"] = port;
				props["bindTo"] = "127.0.0.1";
				BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
				server.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
				ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server), false);
				// Singleton mode sends every client call to one shared instance.
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(ApemapDesktopRemote), ObjectUri, WellKnownObjectMode.Singleton);
			} catch (Exception e) {
				Log.logErrorNoUi("Remoting auf Port " + port + ": " + e.Message);
			}
		}

		public string GetExecutablePath() {
			return Application.ExecutablePath;
		}
		public bool openMapFile(string mapfile)
		{
			// The UI call runs on a background thread, so this remote call can go on to wait for
			// the form instead of blocking on Invoke.
			new ProtectedThread(delegate() {
				Ralrivel.me().Invoke(
					new ThreadStart(

						delegate() {

							ParameterHash h = new ParameterHash();
							h.Add("name", "koamexportmap");
							h.Add("map_file_name", mapfile);
							h.Add("locations_file_name", "");

							Ralrivel.me().OnWmCopyDataMessage(h);
						}
						)

				);
			}
				).Start();
			// Returns false if the export form is not set within 2 seconds. Otherwise it waits for
			// the form's window handle, so later Invoke calls on it can succeed.
			bool ready = waitUntilCondition(new DelCondition(delegate(){
				return Ralrivel.me().mMobilePhoneSelection != null;
			}), TimeSpan.FromMilliseconds(2000));
			if (ready) {
				Ralrivel.me().mMobilePhoneSelection.WaitUntilHandleCreated();
				return true;
			}
			return false;
		}

		public void MobilephoneExportMapForm_Extended() {
			
			MobilephoneExportMapForm f = Ralrivel.me().mMobilePhoneSelection;
			// Without an open export form the call does nothing.
			if (f != null) {
				f.Invoke(new ThreadStart(delegate() {
					Ralrivel.me().mMobilePhoneSelection.mBtnExtended.PerformClick();
				}
				));
			}
		}
		/// <summary>
		/// Tests the condition in a loop until it holds or the timeout has passed. The condition is
		/// tested at least once, so a zero timeout still returns true if it already holds.
		/// </summary>
		private bool waitUntilCondition(DelCondition cond, TimeSpan timeout) {
			DateTime start = DateTime.Now;
			while(true) {
				if (cond()) {
					return true;
				}
				TimeSpan diff = DateTime.Now - start;
				if (diff > timeout) break;
			}
			return false;
		}
	}
}
