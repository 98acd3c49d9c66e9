using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using dradevex;
using j2me;
using NUnit.Framework;
using javax.microedition.lcdui;
using pelvabex.authentication;
using pelvabex.authentication.dto;
using pelvabex.authentication.gui;
using pelvabex.authentication.impl;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.web;

namespace amgui.sync
{
	/// <summary>
	/// The track-folder sync as the program starts it (J2meApplicationContext.startFileSync) with an
	/// account signed in on the account screen (Handy > Sync-Konto...). The server is the stand-in
	/// (syncserver.exe), found through the setting "server".
	/// </summary>
	public class TrackFolderSyncTest
	{
		private Process mServer;
		private string mServed;
		private const string User = "anna@example.org";

		[OneTimeSetUp]
		public void startProgramSync()
		{
			mServed = Path.Combine(AppDirectorySetUp.AppDir, "sync-server");
			Directory.CreateDirectory(Path.Combine(mServed, User, "tracks"));
			File.WriteAllText(Path.Combine(mServed, User, "tracks", "on-server.gpx"), "<gpx/>");
			int port;
			mServer = global::services.StandIns.start("syncserver.exe", out port, mServed);
			Environment.SetEnvironmentVariable("server", "http://127.0.0.1:" + port);
			J2meApplicationContext.init();
			IAccountManager accounts = J2meApplicationContext.get().getAccouterManager();
			// Signs in on the account screen as a user does: e-mail, "Weiter", password, "Anmelden".
			AccountView.showAccountView(accounts);
			AccountView view = (AccountView)Display.getDisplay(null).getCurrent();
			view.mUsername.setString(User);
			click<AccountView.NextButton>(view);
			PasswordView password = (PasswordView)Display.getDisplay(null).getCurrent();
			password.mPassword.setString("geheim");
			click<PasswordView.SignInButton>(password);
			Assert.IsTrue(waitFor(() => accounts.load().isVerified(), 20000), "the account is kept as verified");
			Display.getDisplay(null).setCurrent(null);
			J2meApplicationContext.get().startFileSync();
			// The start-up sync fetches the server's tracks; a track deleted while it runs would come back.
			Assert.IsTrue(waitFor(() => File.Exists(Path.Combine(ApemapDirectories.Pc.Working.TrackDir, "on-server.gpx")), 20000), "the start-up sync fetches the server's tracks");
		}

		[OneTimeTearDown]
		public void stopServer()
		{
			Environment.SetEnvironmentVariable("server", null);
			mServer.Kill();
			mServer.Dispose();
		}

		[Test]
		public void aNewTrackReachesTheServerAndADeletedOneIsMarkedDeleted()
		{
			string track = Path.Combine(ApemapDirectories.Pc.Working.TrackDir, "sync-test.gpx");
			File.WriteAllText(track, "<gpx/>");
			string remote = Path.Combine(mServed, User, "tracks", "sync-test.gpx");
			// The server creates the file before it writes the body.
			Assert.IsTrue(waitFor(() => File.Exists(remote) && File.ReadAllText(remote) != "", 20000), "the new track is on the server");
			Assert.AreEqual("<gpx/>", File.ReadAllText(remote));

			File.Delete(track);
			Assert.IsTrue(waitFor(() => File.Exists(Path.Combine(mServed, User, "tracks", "--sync-test.gpx")), 20000), "the server marks the deleted track");
			Assert.IsFalse(File.Exists(remote));
		}

		[Test]
		public void aTrackReplacedWithinTwoSecondsIsNotMarkedDeleted()
		{
			string track = Path.Combine(ApemapDirectories.Pc.Working.TrackDir, "replaced.gpx");
			File.WriteAllText(track, "<gpx/>");
			string remote = Path.Combine(mServed, User, "tracks", "replaced.gpx");
			Assert.IsTrue(waitFor(() => File.Exists(remote), 20000), "the new track is on the server");

			// As an editor saves: the old file is deleted and the new one written at once.
			File.Delete(track);
			File.WriteAllText(track, "<gpx></gpx>");
			Assert.IsFalse(waitFor(() => File.Exists(Path.Combine(mServed, User, "tracks", "--replaced.gpx")), 5000), "the server copy is not marked deleted");
			Assert.IsTrue(waitFor(() => File.Exists(remote) && File.ReadAllText(remote) == "<gpx></gpx>", 20000), "the new content is on the server");
		}

		[Test]
		public void aVerifiedAccountIsSavedWithoutSigningInAgain()
		{
			Accounts accounts = new Accounts();
			AccountSettings settings = new AccountSettings();
			settings.setCredentials(new UserCredentials(User, "geheim"));
			accounts.store(settings, false);
			// As the account screen saves on Back: skipLoginIfVerified is true.
			accounts.store(settings, true);
			Assert.AreEqual(1, accounts.Logins, "only the sign-in logs in");
			Assert.IsTrue(accounts.load().isVerified());
		}

		[Test]
		public void theSuccessActionOfAPasswordChangeSavesTheNewPassword()
		{
			Accounts accounts = new Accounts();
			AccountSettings settings = new AccountSettings();
			settings.setCredentials(new UserCredentials(User, "geheim"));
			settings.setVerified(true);
			AccountManagerImpl.ChangePasswordTask task = new AccountManagerImpl.ChangePasswordTask(settings, new Save(accounts, settings), "neu", accounts);
			Assert.Throws<OperationCanceledException>(task.show);
			Assert.AreEqual("neu", accounts.load().getPassword());
		}

		/// <summary>
		/// An account manager that keeps the settings in memory, with a server that only counts the
		/// sign-ins.
		/// </summary>
		private class Accounts : AccountManagerImpl, ItemStateStorage
		{
			public int Logins;
			private string mState;

			public Accounts() : base(null)
			{
				storage = this;
			}

			public string getItemState(string stateId) { return mState; }
			public void setItemState(string stateId, string state) { mState = state; }
			public override IAuthentication getAuthentication(AccountType type) { return new Server(this); }
		}

		private class Server : AuthenticationClient
		{
			private readonly Accounts mAccounts;
			public Server(Accounts accounts) { mAccounts = accounts; }
			public override void login(UserCredentials credentials) { mAccounts.Logins++; }
		}

		private class Save : IAction0
		{
			private readonly Accounts mAccounts;
			private readonly AccountSettings mSettings;
			public Save(Accounts accounts, AccountSettings settings) { mAccounts = accounts; mSettings = settings; }
			// Stops show() before its message box, which would wait for a click.
			public void apply() { mAccounts.store(mSettings, true); throw new OperationCanceledException(); }
		}

		private static void click<T>(Form form) where T : SimpleButton
		{
			for (int i = 0; i < form.size(); i++) if (form.get(i) is T) ((T)form.get(i)).onClick();
		}

		private static bool waitFor(Func<bool> condition, int milliseconds)
		{
			for (int waited = 0; waited < milliseconds && !condition(); waited += 100) Thread.Sleep(100);
			return condition();
		}
	}
}
