/*
 * Runs routines on threads that sit in a shared static list while running. Any exception other
 * than an abort goes to one static event instead of ending the process. CallMain runs the main
 * routine under the same guard and then aborts every thread still in the list.
 * AddUnhandledExceptionHandler hooks a handler to that event and to the AppDomain and Windows
 * Forms exception events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Threading;

namespace dradevex.Threading
{
	/// <summary>
	/// Summary description for ProtectedThread.
	/// </summary>
	public class ProtectedThread : ThreadNative
	{
		public ProtectedThread(ThreadStart routine) {
			thread = new Thread(delegate() { 
				try {
					// The list is shared across threads, so adds and removes are locked.
					lock(Threads){
						Threads.Add(this);
					}
					// An abort, such as the one CallMain issues, ends the routine quietly, and the
					// finally removes the thread from the list in every case.
					routine();
				} catch (ThreadAbortException) {
				} catch (Exception ex) {
					if (UnhandledExceptions != null) {
						UnhandledExceptions(this, new UnhandledExceptionEventArgs(ex, false));
					}
				} finally {
					lock (Threads) {
						Threads.Remove(this);
					}
				}
			});
			// Background threads do not keep the process alive after the main routine returns.
			thread.IsBackground = true;
		}

		public ApartmentState ApartmentState {
			get {
				return thread.GetApartmentState();
			}
			set {
				thread.SetApartmentState(value);
			}
		}

		public ProtectedThread(ParameterizedThreadStart routine)
		{
			thread = new Thread(delegate(object param) { 
				try {
					lock(Threads){
						Threads.Add(this);
					}
					routine(param);
				} catch (ThreadAbortException) {
				} catch (Exception ex) {
					if (UnhandledExceptions != null) {
						UnhandledExceptions(this, new UnhandledExceptionEventArgs(ex, false));
					}
				} finally {
					lock (Threads) {
						Threads.Remove(this);
					}
				}
			});
		}

		public void Interrupt() {
			thread.Interrupt();
		}

		public void Abort() {
			thread.Abort();
		}

		public void Abort(object state) {
			thread.Abort(state);
		}


		private static List<ProtectedThread> Threads = new List<ProtectedThread>();
		private static event UnhandledExceptionEventHandler UnhandledExceptions;

		public delegate void DelegateMain(string[] p);

		public static void CallMain(DelegateMain realMain, string[] paras) {
			try {
				realMain(paras);
			} catch (Exception e) {
				if (ProtectedThread.UnhandledExceptions != null) {
					// The true flag marks an exception from the main routine as terminating.
					ProtectedThread.UnhandledExceptions(null, new UnhandledExceptionEventArgs(e, true));
				}
			}
			lock (Threads) {
				foreach (ProtectedThread t in Threads) t.Abort();
			}
		}
		public static void AddUnhandledExceptionHandler(UnhandledExceptionEventHandler handler) {
			AppDomain.CurrentDomain.UnhandledException += handler;
			ProtectedThread.UnhandledExceptions += handler;

			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs args) {
				handler(sender, new UnhandledExceptionEventArgs(args.Exception, false));
			}
				;
		}

	}
}
