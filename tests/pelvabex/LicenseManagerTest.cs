/*
 * Each test runs against a fresh temporary directory set as the file system root, with the static
 * LicenseManager instance cleared before and after, so one test's licence state cannot reach
 * another. The class is also the callback for a restored purchase: it counts the answers and keeps
 * the last group id and error text. assertNothingUnlocked runs every licence query the tests rely
 * on and expects each to report nothing.
 */
using System.Diagnostics;
using System.IO;
using javax.microedition.io.file;
using NUnit.Framework;
using pelvabex.license;
using shared.valderen.lang;
using shared.valderen.license.paymentapp;
using shared.valderen.util;

namespace tests.pelvabex
{
	/// <summary>
	/// The licences of the map core stay refused without a licence: no content is unlocked, data
	/// that is no licence is not taken, and a restored purchase asks the licence server, whose
	/// stand-in refuses, so nothing is stored.
	/// </summary>
	public class LicenseManagerTest : ILicenseForRestoredPaymentTransactionReceived
	{
		private string mRoot;
		private string mError;
		private string mGroupIdShort;
		private int mAnswers;

		[SetUp]
		public void setUp()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "lic-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
			FileSystemRegistry.DefaultRoot = mRoot;
			// The instance is cleared after the root changes, so this test does not reuse a
			// manager built against an earlier test's directory.
			LicenseManager.mInstance = null;
			LicenseManager.me().resetLicenseStatus();
		}

		[TearDown]
		public void tearDown()
		{
			LicenseManager.mInstance = null;
			Directory.Delete(mRoot, true);
		}

		public void OnLicenseForRestoredPaymentTransactionReceived(string contentId, string groupIdShort, string errorInfo)
		{
			// The test asserts exactly one answer, so a repeated or missing callback fails it.
			mAnswers++;
			mGroupIdShort = groupIdShort;
			mError = errorInfo;
		}

		private static void assertNothingUnlocked()
		{
			LicenseManager lm = LicenseManager.me();
			Assert.IsFalse(lm.isApemapLicense());
			Assert.IsFalse(lm.isMap3DLicense());
			Assert.IsFalse(lm.isTourenserviceLicense());
			Assert.IsFalse(lm.hasApemapProInContext(ILicenseManagerImpl.KompassOnlineMapAT));
			Assert.IsEmpty(lm.findLicenseMulti(ILicenseManagerImpl.ContentIdMap3D.mContentId));
			// A null filter must also give an empty result.
			Assert.IsEmpty(lm.findLicenseMulti((shared.valderen.collection.IEntryFilter<shared.valderen.license.ILicense>)null));
			// No key opens a content's store.
			Assert.IsNull(lm.getSealLight(ILicenseManagerImpl.SwissMapNw.mContentId));
		}

		[Test]
		public void withoutALicenceNothingIsUnlockedAndNoDataIsTaken()
		{
			assertNothingUnlocked();

			AddLicenseResultInfo info = new AddLicenseResultInfo();
			// Eight arbitrary bytes are not a licence; the refusal must carry exactly the "no
			// licence found" text.
			Assert.IsNull(LicenseManager.me().addLicense(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, info));
			Assert.AreEqual(StringTable.mLicencesNoLicenseFound, info.mErrorInfo);
			info = new AddLicenseResultInfo();
			// For this 128-byte block, only that some error text is set is checked.
			Assert.IsNull(LicenseManager.me().addLicense(new byte[128], info));
			Assert.IsNotNull(info.mErrorInfo);

			// Resetting and checking again shows that the refused data left no unlocked state
			// behind.
			LicenseManager.me().resetLicenseStatus();
			assertNothingUnlocked();
		}

		[Test]
		public void aRestoredPurchaseIsRefusedByTheLicenceServer()
		{
			int port;
			Process server = services.StandIns.start("licenseserver.exe", out port);
			// The licence provider is pointed at the local server's port; the finally block clears
			// the setting and kills the process even when the request throws.
			System.Environment.SetEnvironmentVariable("server.licenseprovider", "http://127.0.0.1:" + port + "/");
			try
			{
				MyHashtable hash = new MyHashtable();
				hash.put(AppPaymentResult.InAppProviderId, AppPaymentProviderId.Android.getName());
				hash.put(AppPaymentResult.InAppSuccessful, "true");
				hash.put(AppPaymentResult.InAppTransactionId, "GPA.1234-5678");
				hash.put(AppPaymentResult.InAppIsRestored, "true");
				// The assertions after the finally block expect the callback to have run before
				// this call returns.
				LicenseManager.me().requestLicenseForRestoredPaymentTransaction(new AppPaymentResult(hash), this);
			}
			finally
			{
				System.Environment.SetEnvironmentVariable("server.licenseprovider", null);
				server.Kill();
			}
			Assert.AreEqual(1, mAnswers);
			// A refused answer carries no group id, and its error text includes the server's
			// refusal.
			Assert.IsNull(mGroupIdShort);
			StringAssert.Contains("Zugriff verweigert", mError);

			LicenseManager.me().resetLicenseStatus();
			assertNothingUnlocked();
		}
	}
}
