using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.license.payment
{
	/// <summary>
	/// A server dialog that waits for the licence the server issues once a payment went through.
	/// Shown, it asks the provider to send the request again while it stays waiting (state
	/// FINISHED_MORE_DATA); each answer without dialogs comes back through onMoreData. An answer
	/// with the property PROPERTY_LICENSE (the licence as hex) is added to the licences; without it
	/// the dialog asks again until the timeout (seconds; none given: no limit) is over. Cancel
	/// stops the waiting.
	/// </summary>
	public class DlgFormWaitForLicense : DlgForm
	{
		public const string PROPERTY_LICENSE = "license";

		public long mTimeoutMillis;

		public long mShownAt;

		public bool mWaiting;

		public DlgFormWaitForLicense(string id, string title, string timeout) : base(id, title)
		{
			mTimeoutMillis = timeout != null && timeout.Length > 0 ? long.Parse(timeout) * 1000 : 0;
			removeCommand(mOkCommand);
		}

		public override void show(IDialogFinished finishedCallback, MyHashtable hash)
		{
			base.show(finishedCallback, hash);
			mShownAt = System.SystemJava.currentTimeMillis();
			mWaiting = true;
			sendFinish(IDialogFinishedImpl.FINISHED_MORE_DATA, mResultHash);
		}

		public override void onMoreData(MyHashtable props)
		{
			if (!mWaiting)
				return;
			string licenseHex = props != null ? (string)props.get(PROPERTY_LICENSE) : null;
			if (licenseHex != null)
			{
				mWaiting = false;
				AddLicenseResultInfo resultInfo = new AddLicenseResultInfo();
				IWebLicense license = LicenseManager.me().addLicense(StringHelper.hex2bytes(licenseHex), resultInfo);
				hide();
				if (license == null)
				{
					Log.logError(resultInfo.mErrorInfo);
					sendFinish(IDialogFinishedImpl.FINISHED_ERR, null);
					return;
				}
				// state 1 ends the provider's flow: the licence is there
				sendFinish(IDialogFinishedImpl.FINISHED_ERR, null);
				return;
			}
			if (mTimeoutMillis > 0 && System.SystemJava.currentTimeMillis() - mShownAt > mTimeoutMillis)
			{
				mWaiting = false;
				hide();
				Log.logError(StringTable.mLicenseProvider_Canceled);
				sendFinish(IDialogFinishedImpl.FINISHED_ERR, null);
				return;
			}
			sendFinish(IDialogFinishedImpl.FINISHED_MORE_DATA, mResultHash);
		}

		public override void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
		{
			mWaiting = false;
			base.commandAction(c, d);
		}
	}
}
