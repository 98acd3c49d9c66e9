/*
 * Talks to a licence web service through three REST endpoints, for licence infos, linking licences
 * to user tokens and fetching licences. Each endpoint gets a callback that joins the server
 * manager's licence URL with a fixed sub-path. Every synchronous method calls its endpoint and
 * blocks. Its Async twin wraps the same call in a UITask on the LICENSE_INFO executor, whose init
 * stores the result in a shared one-element array and whose show passes it, or the error, to a
 * receiver. getLicenseInfoForUserIfNotPresent chains a product licence refresh, optional linking
 * of local licence group ids to user tokens, and the info query. isLicenseStillValid judges a
 * single server info against a device id.
 */
using System;
using pelvabex.license.product;
using pelvabex.license;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.license;
using shared.valderen.util;
using shared.valderen.web.api;
using shared.valderen.web.dto;
using shared.valderen.web;
using shared.valderen.services;
using pelvabex.io;
using pelvabex.util;

namespace pelvabex.license
{
/// <summary>
/// Implements ILicenseInfo; callers normally use the static Instance rather than creating their
/// own.
/// </summary>
public class WebLicenseInfoManager : java.lang.ObjectJava, ILicenseInfo
{
		/// <summary>
		/// Shared instance; its endpoints resolve their URLs lazily through the IFunction0
		/// callbacks, so URL changes at the server manager are picked up on each call.
		/// </summary>
		public static WebLicenseInfoManager Instance = new WebLicenseInfoManager();

		/// <summary>
		/// Returns collections of WebLicenseInfoDto from the "info" path.
		/// </summary>
		public RestEndPoint<WebLicenseInfoDto> mInfoEndPoint;
		/// <summary>
		/// Its reply is read as a single number through getNumeric, not as a collection.
		/// </summary>
		public RestEndPoint<java.lang.Integer> mConnectUserTokenEndPoint;
		public RestEndPoint<LicenseDto> mGetLicenseEndPoint;

		/// <summary>
		/// Called only from the constructor, so the endpoint fields are set before Instance is
		/// published.
		/// </summary>
		private void initMembers() {
			mInfoEndPoint = new RestEndPoint<WebLicenseInfoDto>(
					new IFunction0__1(this)
				, typeof(WebLicenseInfoDto));
			// The Integer endpoint passes IntegerJava as its type token.
			mConnectUserTokenEndPoint = new RestEndPoint<java.lang.Integer>(
					new IFunction0__2(this)
				, typeof(java.lang.IntegerJava));
			mGetLicenseEndPoint = new RestEndPoint<LicenseDto>(
					new IFunction0__3(this)
				, typeof(LicenseDto));
		}

		/// <summary>
		/// Blocks until the server answers; any failure propagates to the caller, which for
		/// UITask__1 becomes mErr.
		/// </summary>
		public virtual java.util.Collection<WebLicenseInfoDto> getLicenseInfo(WebLicenseInfoSearchDto searchDto)  {
			return mInfoEndPoint.getCollection(searchDto);
		}

		/// <summary>
		/// Returns at once; the receiver is called later from UITask__1.show with either the infos
		/// or the error.
		/// </summary>
		public virtual void getLicenseInfoAsync(WebLicenseInfoSearchDto searchDto, ILicenseInfoResultReceived resultReceived)  {
			// The one-element array carries the result from init on the worker thread to show on
			// the UI thread.
			object[] result = new object[1];
			// All four async methods share this executor id.
			Executor.exec(new UITask__1(result, resultReceived, searchDto, this), ExecutorId.LICENSE_INFO);
		}

		/// <summary>
		/// The server's numeric reply is narrowed to int; receivers see it as a modified count.
		/// </summary>
		public virtual int connectLicensesToUserTokens(ConnectToUsertokenDto licensesAndUserTokens)
				{
			return (int)mConnectUserTokenEndPoint.getNumeric(licensesAndUserTokens);
		}

		public virtual void connectLicensesToUserTokensAsync(ConnectToUsertokenDto licensesAndUserTokens, IConnectResultReceived resultReceived)  {
			// An int array, not an object array, because the result is a primitive count.
			int[] result = new int[1];
			Executor.exec(new UITask__2(result, resultReceived, licensesAndUserTokens, this), ExecutorId.LICENSE_INFO);
		}

		/// <summary>
		/// Uses the "getlicense" path and returns its LicenseDto collection unchanged.
		/// </summary>
		public virtual java.util.Collection<LicenseDto> getLicense(GetLicenseDto dto) {
			return mGetLicenseEndPoint.getCollection(dto);
		}

		public virtual void getLicenseAsync(GetLicenseDto dto, ILicenseResultReceived resultReceived)  {
			object[] result = new object[1];
			Executor.exec(new UITask__3(result, resultReceived, dto, this), ExecutorId.LICENSE_INFO);
		}

		/// <summary>
		/// Returns the server's licence infos only when at least one of them has no usable local
		/// licence, meaning no known product or a product without a licence; otherwise, or without
		/// a user service or user tokens, it returns null.
		/// </summary>
		public virtual java.util.Collection<WebLicenseInfoDto> getLicenseInfoForUserIfNotPresent(IUserInfoService userInfoService, ILicenseManager licMgr, bool connectLocalLicenses)
				{
			// A null service skips every server call and yields null.
			if (userInfoService != null) {
				// Counts infos that cannot be matched to a licensed local product.
				int notAvailableValidLicenses = 0;
				// Product licence state is refreshed first so the null-licence checks below
				// reflect the current local licences.
				ProductManager.me().updateLicenseInfoInProducts(licMgr);
				WebLicenseInfoSearchDto searchDto = new WebLicenseInfoSearchDto(UserInfoServiceHelper.getUserTokens(userInfoService));
				// Without user tokens, neither linking nor the query runs and the result is null.
				if (searchDto.getUserTokens().Length > 0) {
					// Linking runs before the query so newly linked licences appear in its result.
					if (connectLocalLicenses) {
						requestConnectLocalLicenesesToUserTokens(userInfoService, licMgr);
					}
					java.util.Collection<WebLicenseInfoDto> infos = getLicenseInfo(searchDto);
					// Example: three infos, two for products with a licence and one for a product
					// without, give a count of 1, so all three infos are returned; if all three
					// were licensed, null is returned.
					foreach (WebLicenseInfoDto cur in infos) {
						Product prod = ProductManager.me().getProductFromContentId(cur.getContentId());
						if (prod != null) {
							if (prod.getLicense() == null) {
								++notAvailableValidLicenses;
								Log.println("notAvailableValidLicenses: " + notAvailableValidLicenses);
							}
						} else {
							// An unknown content id is logged and also counted as missing, so it
							// alone makes the infos come back.
							Log.logErrorNoUi("No Product found for contentId: \"" + cur.getContentId() + "\"!");
							++notAvailableValidLicenses;
						}
					}
					if (notAvailableValidLicenses > 0) {
						return infos;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The result and any error are delivered through UITask__4, which reports only a non-null
		/// result.
		/// </summary>
		public virtual void getLicenseInfoForUserIfNotPresentAsync(IUserInfoService userInfoService, ILicenseManager licMgr, bool connectLocalLicenses, ILicenseInfoResultReceived resultReceived)  {
			object[] result = new object[1];
			Executor.exec(new UITask__4(result, resultReceived, userInfoService, connectLocalLicenses, licMgr, this), ExecutorId.LICENSE_INFO);
		}

		/// <summary>
		/// A device already in the history stays valid regardless of limits; otherwise both the
		/// activation count and the duration limit must hold.
		/// </summary>
		public virtual bool isLicenseStillValid(string deviceId, WebLicenseInfoDto licenseInfo, java.lang.StringBuffer retErrorInfo)  {
			// Ids are stored wrapped in dashes, so "-12-" cannot match inside "-123-".
			if (deviceId != null && licenseInfo != null && licenseInfo.deviceIdHistory != null) {
				// suche is the search pattern built for the dash-wrapped history.
				string suche = "-" + deviceId + "-";
				if (licenseInfo.deviceIdHistory.contains(suche)) {
					return true;
				}
			}
			// licenseInfo must not be null here even though the check above allows it.
			if (licenseInfo.getCurBindCount() > licenseInfo.getMaxBindCount()) {
				// retErrorInfo is optional; text is appended to whatever it already holds.
				if (retErrorInfo != null) {
					// Example: a current bind count of 6 with a maximum of 5 fails here; a count
					// of 5 equal to the maximum passes.
					retErrorInfo.append(StringHelper.replaceVariables(StringTable.mLicenseInvalidMaxBind, "" + licenseInfo.getCurBindCount()));
				}
				return false;
			}
			// Whole UTC days since the epoch; a duration of 30 with binding on day 19000 expires
			// after day 19030, so day 19030 is still valid.
			int curDay = (int)(SystemJava.currentTimeMillis() / 1000 / 3600 / 24);
			// The first bind timestamp is divided like currentTimeMillis, so it has to be in
			// milliseconds as well.
			int bindDay = (int)(licenseInfo.getFirstBindTimeStamp() / 1000 / 3600 / 24);
			if (curDay > bindDay + licenseInfo.getMaxBindDuration()) {
				if (retErrorInfo != null) {
					retErrorInfo.append(StringTable.mLicenseInvalidMaxDuration);
				}
				return false;
			}
			// Reached only when both the count and the duration limit hold.
			return true;
		}

		/// <summary>
		/// Collects the positive short group ids of all local licences; when the manager returns
		/// null, an empty array.
		/// </summary>
		public virtual long[] getGroupIdsShort(ILicenseManager licMgr)  {
			// A null byte array is passed, and whatever comes back is treated as the full set of
			// local licences.
			ILicense[] all = licMgr.findLicenseMulti((byte[])null);
			if (all != null) {
				VectorNS<java.lang.Long> ret = new VectorNS<java.lang.Long>();
				foreach (ILicense cur in all) {
					long groupIdShort = cur.getGroupIdShort();
					// Zero and negative ids are skipped; group ids 7, 0 and 12 give the array [7,
					// 12].
					if (groupIdShort > 0) {
						ret.add(groupIdShort);
					}
				}
				// Copies the boxed values into a primitive array for the DTO.
				long[] array = new long[ret.size()];
				for (int u = 0;u < array.Length;++u) {
					array[u] = (long)ret.elementAt(u);
				}
				return array;
			}
			return new long[0];
		}

		public virtual void requestConnectLocalLicenesesToUserTokens(IUserInfoService userInfoService, ILicenseManager licMgr)  {
			// Combines the user's tokens with the local group ids gathered by getGroupIdsShort.
			ConnectToUsertokenDto licensesAndUserTokens = new ConnectToUsertokenDto(UserInfoServiceHelper.getUserTokens(userInfoService), getGroupIdsShort(licMgr));
			// The server is called only when there are both licences and user tokens to link.
			if (licensesAndUserTokens.getGroupIdsShort().Length > 0 && licensesAndUserTokens.getUserTokens().Length > 0) {
				// The modified count returned by the server is discarded here.
				connectLicensesToUserTokens(licensesAndUserTokens);
			}
		}

		/// <summary>
		/// sub is one of "info", "connect2user" or "getlicense", appended to the server manager's
		/// base URL.
		/// </summary>
		public static string getFullUrl(string sub) {
			return FileIo.combinePath(ServerUrlManager.getInstance().getUrl(ServerUrlManager.WeblicenseInfoManager), sub);
		}

		/// <summary>
		/// initMembers must run here, or every endpoint call would hit a null field.
		/// </summary>
		public WebLicenseInfoManager() {
			initMembers();
		}

		/// <summary>
		/// Keeps the manager reference but builds its URL only from the static getFullUrl.
		/// </summary>
		public class IFunction0__1 : IFunction0<string>
		{
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public IFunction0__1(WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public virtual string getValue()
			{
				return WebLicenseInfoManager.getFullUrl("info");
			}
		}

		public class IFunction0__2 : IFunction0<string>
		{
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public IFunction0__2(WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public virtual string getValue()
			{
				return WebLicenseInfoManager.getFullUrl("connect2user");
			}
		}

		public class IFunction0__3 : IFunction0<string>
		{
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public IFunction0__3(WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public virtual string getValue()
			{
				return WebLicenseInfoManager.getFullUrl("getlicense");
			}
		}

		/// <summary>
		/// Runs getLicenseInfo for getLicenseInfoAsync; show chooses its branch from mErr,
		/// inherited from UITask.
		/// </summary>
		public class UITask__1 : UITask
		{
			private object[] result_xx_f;
			private WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived_xx_f;
			private WebLicenseInfoSearchDto searchDto_xx_f;
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public UITask__1(object[] result, WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived, WebLicenseInfoSearchDto searchDto, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.searchDto_xx_f = searchDto;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			/// <summary>
			/// Forwards p0 to the UITask base and otherwise stores the same fields as the first
			/// constructor.
			/// </summary>
			public UITask__1(bool p0, object[] result, WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived, WebLicenseInfoSearchDto searchDto, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0) : base(p0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.searchDto_xx_f = searchDto;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public override void init()
			{
				result_xx_f[0] = This_xx_WebLicenseInfoManager_0.getLicenseInfo(searchDto_xx_f);
				// Keeps the background task running at least one extra second after the fetch
				// returns.
				java.lang.Thread.sleep(1000);
			}

			public override void show()
			{
				if (resultReceived_xx_f != null) {
					// On error the receiver gets null infos together with the exception.
					if (mErr == null) {
						resultReceived_xx_f.onLicenseInfoReceived((java.util.Collection<WebLicenseInfoDto>)result_xx_f[0], null);
					} else {
						resultReceived_xx_f.onLicenseInfoReceived(null, mErr);
					}
				}
			}
		}

		public class UITask__2 : UITask
		{
			private int[] result_xx_f;
			private WebLicenseInfoManager.IConnectResultReceived resultReceived_xx_f;
			private ConnectToUsertokenDto licensesAndUserTokens_xx_f;
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public UITask__2(int[] result, WebLicenseInfoManager.IConnectResultReceived resultReceived, ConnectToUsertokenDto licensesAndUserTokens, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.licensesAndUserTokens_xx_f = licensesAndUserTokens;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public UITask__2(bool p0, int[] result, WebLicenseInfoManager.IConnectResultReceived resultReceived, ConnectToUsertokenDto licensesAndUserTokens, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0) : base(p0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.licensesAndUserTokens_xx_f = licensesAndUserTokens;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			/// <summary>
			/// Runs the connect call for connectLicensesToUserTokensAsync and keeps the count in
			/// the int array.
			/// </summary>
			public override void init()
			{
				result_xx_f[0] = This_xx_WebLicenseInfoManager_0.connectLicensesToUserTokens(licensesAndUserTokens_xx_f);
			}

			public override void show()
			{
				if (resultReceived_xx_f != null) {
					if (mErr == null) {
						resultReceived_xx_f.onConnectLicenseFinished(result_xx_f[0], null);
					} else {
						// On error the count is reported as 0 along with the exception.
						resultReceived_xx_f.onConnectLicenseFinished(0, mErr);
					}
				}
			}
		}

		public class UITask__3 : UITask
		{
			private object[] result_xx_f;
			private WebLicenseInfoManager.ILicenseResultReceived resultReceived_xx_f;
			private GetLicenseDto dto_xx_f;
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public UITask__3(object[] result, WebLicenseInfoManager.ILicenseResultReceived resultReceived, GetLicenseDto dto, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.dto_xx_f = dto;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public UITask__3(bool p0, object[] result, WebLicenseInfoManager.ILicenseResultReceived resultReceived, GetLicenseDto dto, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0) : base(p0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.dto_xx_f = dto;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public override void init()
			{
				// Stores the licence collection for show to cast back from the object array.
				result_xx_f[0] = This_xx_WebLicenseInfoManager_0.getLicense(dto_xx_f);
			}

			public override void show()
			{
				if (resultReceived_xx_f != null) {
					if (mErr == null) {
						// The cast restores the type lost when the result went into the object
						// array.
						resultReceived_xx_f.onLicenseInfoReceived((java.util.Collection<LicenseDto>)result_xx_f[0], null);
					} else {
						resultReceived_xx_f.onLicenseInfoReceived(null, mErr);
					}
				}
			}
		}

		/// <summary>
		/// Runs getLicenseInfoForUserIfNotPresent for its Async variant.
		/// </summary>
		public class UITask__4 : UITask
		{
			private object[] result_xx_f;
			private WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived_xx_f;
			private IUserInfoService userInfoService_xx_f;
			private bool connectLocalLicenses_xx_f;
			private ILicenseManager licMgr_xx_f;
			private WebLicenseInfoManager This_xx_WebLicenseInfoManager_0;

			public UITask__4(object[] result, WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived, IUserInfoService userInfoService, bool connectLocalLicenses, ILicenseManager licMgr, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.userInfoService_xx_f = userInfoService;
				this.connectLocalLicenses_xx_f = connectLocalLicenses;
				this.licMgr_xx_f = licMgr;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public UITask__4(bool p0, object[] result, WebLicenseInfoManager.ILicenseInfoResultReceived resultReceived, IUserInfoService userInfoService, bool connectLocalLicenses, ILicenseManager licMgr, WebLicenseInfoManager This_xx_WebLicenseInfoManager_0) : base(p0)
			{
				this.result_xx_f = result;
				this.resultReceived_xx_f = resultReceived;
				this.userInfoService_xx_f = userInfoService;
				this.connectLocalLicenses_xx_f = connectLocalLicenses;
				this.licMgr_xx_f = licMgr;
				this.This_xx_WebLicenseInfoManager_0 = This_xx_WebLicenseInfoManager_0;
			}

			public override void init()
			{
				// This may link licences and refresh product state as side effects, all inside the
				// background task.
				result_xx_f[0] = This_xx_WebLicenseInfoManager_0.getLicenseInfoForUserIfNotPresent(userInfoService_xx_f, licMgr_xx_f, connectLocalLicenses_xx_f);
			}

			/// <summary>
			/// Unlike the other tasks, errors and null results are never reported, so the receiver
			/// hears nothing when no licence is missing.
			/// </summary>
			public override void show()
			{
				if (resultReceived_xx_f != null && mErr == null && result_xx_f[0] != null) {
					resultReceived_xx_f.onLicenseInfoReceived((java.util.Collection<WebLicenseInfoDto>)result_xx_f[0], null);
				}
			}
		}
		/// <summary>
		/// Receives the modified count from connectLicensesToUserTokensAsync; failure is non-null
		/// only on error.
		/// </summary>
		public interface IConnectResultReceived {
			void onConnectLicenseFinished(int modifiedcount, Exception failure);
		}
		public interface ILicenseInfoResultReceived {
			/// <summary>
			/// Receives info results; infos is null when failure is set.
			/// </summary>
			void onLicenseInfoReceived(java.util.Collection<WebLicenseInfoDto> infos, Exception failure);
		}
		public interface ILicenseResultReceived {
			/// <summary>
			/// Same pattern as for infos, but carrying LicenseDto collections from getLicenseAsync.
			/// </summary>
			void onLicenseInfoReceived(java.util.Collection<LicenseDto> licenses, Exception failure);
		}
}

}
