using System;
using System.Windows.Forms;
using dradevex.Threading;
using System.Threading;
using dradevex.gui;

namespace dradevex.Remoting
{
	public class ApemapDesktopRemote : MarshalByRefObject
	{
		private delegate bool DelCondition();

		public string GetExecutablePath() {
			return Application.ExecutablePath;
		}
		public bool openMapFile(string mapfile)
		{
			// The export is posted from a helper thread so this call can go on to poll for the
			// form instead of blocking on Invoke.
			new ProtectedThread(delegate() {
				Apemap.me().Invoke(
					new ThreadStart(

						delegate() {

							ParameterHash h = new ParameterHash();
							h.Add("name", "koamexportmap");
							h.Add("map_file_name", mapfile);
							h.Add("locations_file_name", "");

							Apemap.me().OnWmCopyDataMessage(h);
						}
						)

				);
			}
				).Start();
			// Busy-waits up to 2000 ms for the export form to appear, then waits for its handle so
			// the caller can invoke on it.
			bool ready = waitUntilCondition(new DelCondition(delegate(){
				return Apemap.me().mMobilePhoneSelection != null;
			}), TimeSpan.FromMilliseconds(2000));
			if (ready) {
				Apemap.me().mMobilePhoneSelection.WaitUntilHandleCreated();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Does nothing when no export form exists.
		/// </summary>
		public void MobilephoneExportMapForm_Extended() {
			
			MobilephoneExportMapForm f = Apemap.me().mMobilePhoneSelection;
			if (f != null) {
				f.Invoke(new ThreadStart(delegate() {
					Apemap.me().mMobilePhoneSelection.mBtnExtended.PerformClick();
				}
				));
			}
		}
		private bool waitUntilCondition(DelCondition cond, TimeSpan timeout) {
			DateTime start = DateTime.Now;
			// Spins without sleeping, holding a core busy until the condition holds or the timeout
			// passes.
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
