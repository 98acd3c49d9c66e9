/*
 * Handles an apemap URL named addlicense by fetching licences for the group IDs in its id
 * parameter and installing each one. handleUrl reads the parameter and calls getLicenses.
 * getLicenses builds a GetLicenseDto from the device ID and the IDs, starts the progress ticker
 * and asks WebLicenseInfoManager for the licences asynchronously. The callback passes each
 * returned LicenseDto to requestAddLicense, which hands the hex-decoded licence bytes to the
 * ILicenseManager given to the constructor, and then marks the URL finished.
 */
namespace pelvabex.apps.navBrowser {
	using ApplicationKey = pelvabex.apps.common.ApplicationKey;
	using GetLicenseDto = shared.valderen.web.dto.GetLicenseDto;
	using LicenseDto = shared.valderen.web.dto.LicenseDto;
	using ReceivedUrl = shared.valderen.web.ReceivedUrl;
	using Log = shared.valderen.util.Log;
	using ObjectCheck = shared.valderen.util.ObjectCheck;
	using StringHelper = shared.valderen.util.StringHelper;
	using StringTable = shared.valderen.lang.StringTable;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using ILicenseManager = pelvabex.license.ILicenseManager;
	using IWebLicense = pelvabex.license.IWebLicense;
	using WebLicenseInfoManager = pelvabex.license.WebLicenseInfoManager;
	using AddLicenseResultInfo = pelvabex.license.AddLicenseResultInfo;
	using Platform = valderen.platform.Platform;
	using Long = java.lang.Long;
	using Exception = System.Exception;
	using StringEx = System.StringEx;
	public class ApemapUrlHandlerEnterLicense : java.lang.ObjectJava, IReceivedUrlHandler {
		public ILicenseManager licenseManager;
		public ApemapUrlHandlerEnterLicense(ILicenseManager licenseManager) {
			this.licenseManager = licenseManager;
			ObjectCheck.requireNonNull(this.licenseManager, "licenseManager must not be null!");
		}
		public virtual bool canHandle(ReceivedUrl receivedUrl) {
			// The protocol must equal apemap exactly, while the file name matches addlicense in
			// any letter case.
			return receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "addlicense");
		}
		public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, shared.valderen.util.IAction1<string> errorHandler) {
			try {
				string groupIdsString = receivedUrl.getParameters().getString("id");
				getLicenses(receivedUrl, groupIdsString, errorHandler);
			} catch (Exception exc) {
				Log.logErrorNoUi("ApemapUrlHandlerEnterLicense " + exc.Message, exc);
				if (errorHandler != null) {
					errorHandler.apply("\"" + receivedUrl.getUrl() + "\" / " + System.ExceptionEx.getMessage(exc));
				}
			}
		}
		/// <summary>
		/// Overridable, so the call to the WebLicenseInfoManager singleton can be replaced.
		/// </summary>
		public virtual void getLicenseAsync(GetLicenseDto dto, WebLicenseInfoManager.ILicenseResultReceived resultReceived) {
			WebLicenseInfoManager.Instance.getLicenseAsync(dto, resultReceived);
		}
		public virtual void getLicenses(ReceivedUrl receivedUrl, string groupIdsString, shared.valderen.util.IAction1<string> errorHandler) {
			// The flag is true only when the platform reports an iPhone.
			bool apemapPlus = Platform.Instance.isIphone();
			GetLicenseDto dto = new GetLicenseDto(getDeviceId(), toGroupIds(groupIdsString), apemapPlus, "");
			// The ticker is switched off again in the callback's failure branch.
			GuiMaster.startProgressAnimationTicker(true, StringTable.mWebLicenseInfo_GetLicenses);
			getLicenseAsync(dto
			, new AnonymousILicenseResultReceived1(errorHandler, receivedUrl, this));
		}
		public class AnonymousILicenseResultReceived1 : WebLicenseInfoManager.ILicenseResultReceived {
			private shared.valderen.util.IAction1<string> errorHandler;
			private ReceivedUrl receivedUrl;
			private ApemapUrlHandlerEnterLicense thisFinalRef1;
			public AnonymousILicenseResultReceived1(shared.valderen.util.IAction1<string> errorHandler, ReceivedUrl receivedUrl, ApemapUrlHandlerEnterLicense thisFinalRef1) {
				this.errorHandler = errorHandler;
				this.receivedUrl = receivedUrl;
				this.thisFinalRef1 = thisFinalRef1;
			}
			/// <summary>
			/// On failure only the error message is reported and no licence is added. On success
			/// each licence is tried in turn, and because requestAddLicense catches its own errors,
			/// one bad licence does not stop the rest. Both paths end with notifyDownloadFinished.
			/// </summary>
			public virtual void onLicenseInfoReceived(java.util.Collection<LicenseDto> licenses, Exception failure) {
				if (failure != null) {
					if (errorHandler != null) {
						errorHandler.apply(System.ExceptionEx.getMessage(failure));
					}
					GuiMaster.startProgressAnimationTicker(false, null);
					receivedUrl.notifyDownloadFinished();
				} else {
					foreach (LicenseDto licenseDto in licenses) {
						thisFinalRef1.requestAddLicense(licenseDto, errorHandler);
					}
					receivedUrl.notifyDownloadFinished();
				}
			}
		}
		public virtual void requestAddLicense(LicenseDto licenseDto, shared.valderen.util.IAction1<string> errorHandler) {
			try {
				// A licence whose errorInfo is non-empty is skipped without any report; only a
				// null or empty errorInfo leads to an install attempt.
				if (licenseDto.errorInfo == null || StringEx.Length(licenseDto.errorInfo) == 0) {
					AddLicenseResultInfo resultInfo = new AddLicenseResultInfo();
					IWebLicense webLicense = licenseManager.addLicense(StringHelper.hex2bytes(licenseDto.license), resultInfo);
					// A null result from addLicense is turned into an exception, so it is logged
					// and reported like any other failure.
					if (webLicense == null) {
						throw new Exception("Adding license failed!");
					}
				}
			} catch (Exception exc) {
				Log.logErrorNoUi("#requestAddLicense failed! " + exc.Message, exc);
				if (errorHandler != null) {
					errorHandler.apply(exc.Message);
				}
			}
		}
		public static long[] toGroupIds(string groupIdsString) {
			// Each token is parsed with Long.valueOf, so "12,34" gives {12, 34}; a non-numeric
			// token throws, and the exception reaches handleUrl's catch.
			string[] tokens = StringHelper.split(groupIdsString, ',', 'c');
			long[] ret = new long[tokens.Length];
			for (int i = 0; i < tokens.Length; i++) {
				ret[i] = Long.valueOf(tokens[i]);
			}
			return ret;
		}
		public static string getDeviceId() {
			// Returns the device ID as hex, or logs and returns null if reading the application
			// key fails; the null is then sent in the request as it is.
			try {
				return StringHelper.bytes2hex(ApplicationKey.getApplicationKey().getDeviceId());
			} catch (Exception exc) {
				Log.logErrorNoUi("getDeviceId failed! " + exc.Message, exc);
				return null;
			}
		}
	}
}
