using System;
using java.lang;
using javax.microedition.lcdui;
using javax.microedition.rms;
using shared.valderen.lang;
using shared.valderen.license;
using shared.valderen.license.paymentapp;
using shared.valderen.microedition.lcdui.rms;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license.payment;
using pelvabex.license.product;

namespace pelvabex.license
{
	/// <summary>
	/// The licences of this installation: they are kept in the record store RECORD_STORE_NAME
	/// (one LicenseRS a record, read through LicenseBlockHandler) and count only while the vendor's
	/// signed block reads, is bound to this device and user, names the record's content and the
	/// present time lies in its validity window. New licences come from the licence server or a
	/// code the user enters; addLicense takes them only after the same checks.
	/// </summary>
	public class LicenseManager : ObjectJava, ILicenseManager
	{
		public const string RECORD_STORE_NAME = "licenses";

		public static LicenseManager mInstance;

		public VectorNS<LicenseRS> mLicenses;

		public bool mUnfixedBlocksProcessed;

		public static LicenseManager me()
		{
			if (mInstance == null)
			{
				mInstance = new LicenseManager();
			}
			return mInstance;
		}

		public virtual bool isApemapLicense()
		{
			return hasLicenseForContent(ILicenseManagerImpl.ContentIdApemap);
		}

		public virtual bool isMap3DLicense()
		{
			return hasLicenseForContent(ILicenseManagerImpl.ContentIdMap3D);
		}

		public virtual bool isTourenserviceLicense()
		{
			return hasLicenseForContent(ILicenseManagerImpl.ContentIdTourenService);
		}

		/// <summary>
		/// The Pro features come with the Pro licence, or within a content whose licence is held.
		/// </summary>
		public virtual bool hasApemapProInContext(ContentIdAndStatus content)
		{
			if (isApemapLicense())
				return true;
			return content != null && hasLicenseForContent(content);
		}

		/// <summary>
		/// The answer is kept in the content's status until resetLicenseStatus or a new licence.
		/// </summary>
		public virtual bool hasLicenseForContent(ContentIdAndStatus content)
		{
			if (content == null)
				return false;
			if (!content.mHasLicense.isset)
			{
				content.mHasLicense = TriStateBoolean.fromBool(findLicense(content.mContentId) != null);
			}
			return content.mHasLicense.isEnabled();
		}

		public virtual ILicense findLicense(byte[] contentId)
		{
			ILicense[] licenses = findLicenseMulti(contentId);
			return licenses.Length > 0 ? licenses[0] : null;
		}

		public virtual ILicense[] findLicenseMulti(byte[] content_id)
		{
			VectorNS<ILicense> found = new VectorNS<ILicense>();
			if (content_id != null)
			{
				foreach (LicenseRS license in getLicenses())
				{
					if (isValid(license) && StringHelper.Equals(content_id, license.getContentId(), content_id.Length))
						found.add(license);
				}
			}
			return found.toArray(new ILicense[found.size()]);
		}

		public virtual ILicense[] findLicenseMulti(shared.valderen.collection.IEntryFilter<ILicense> filter)
		{
			VectorNS<ILicense> found = new VectorNS<ILicense>();
			foreach (LicenseRS license in getLicenses())
			{
				if (isValid(license) && (filter == null || filter.shouldTakeEntry(license)))
					found.add(license);
			}
			return found.toArray(new ILicense[found.size()]);
		}

		public virtual IWebLicense addLicense(byte[] data, AddLicenseResultInfo resultInfo)
		{
			shared.valderen.license.License license;
			try
			{
				license = LicenseFactory.createLicenseFromData((byte[])data.Clone());
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("addLicense: licence not readable " + System.ExceptionEx.getMessage(e));
				resultInfo.mErrorInfo = StringTable.mLicencesNoLicenseFound;
				return null;
			}
			ContentIdAndStatus content = license.mContentId != null ? findContentIdAndStatusByContentId(license.mContentId) : null;
			if (content == null)
			{
				resultInfo.mErrorInfo = StringHelper.replaceVariable(StringTable.mUnknownProduct, license.mContentId != null ? StringHelper.bytes2hex(license.mContentId) : "");
				return null;
			}
			LicenseRS record = LicenseRS.create(license.mContentId, data);
			if (record.mLicense == null || !LicenseFactory.verifyLicense(record.mLicense))
			{
				resultInfo.mErrorInfo = StringTable.mLicencesNoLicenseFound;
				return null;
			}
			if (!isInValidityWindow(record))
			{
				resultInfo.mErrorInfo = StringTable.mLicenseInvalidMaxDuration;
				return null;
			}
			RecordStore rs = RecordStore.openRecordStore(RECORD_STORE_NAME, true, RecordStoreMode.DEFAULT);
			try
			{
				byte[] bytes = record.getBytes();
				record.mRecordId = rs.addRecord(bytes, 0, bytes.Length);
			}
			finally
			{
				rs.closeRecordStore();
			}
			lock (this)
			{
				getLicenses().add(record);
			}
			resultInfo.mErrorInfo = null;
			content.onLicenseAdded();
			return record;
		}

		public virtual ContentIdAndStatus findContentIdAndStatusByContentId(byte[] contentId)
		{
			if (contentId == null)
				return null;
			foreach (ContentIdAndStatus content in ILicenseManagerImpl.All)
			{
				if (content.Equals(new ContentId(contentId)))
					return content;
			}
			return null;
		}

		/// <summary>
		/// The key that opens a store of the content: only from a valid licence of it. Without a
		/// content id (a store for this device) there is no key on the device either.
		/// </summary>
		public virtual shared.valderen.crypt.SealLight getSealLight(byte[] contentId)
		{
			if (contentId == null)
				return null;
			LicenseRS license = (LicenseRS)findLicense(contentId);
			if (license == null)
				return null;
			shared.valderen.crypt.SealLight seal = new shared.valderen.crypt.SealLight();
			seal.seal_key(LicenseFactory.getContentIdAndRemoteKey(license.mLicense), 0);
			return seal;
		}

		/// <summary>
		/// Reads the licences again at the next look-up and forgets every content's status.
		/// </summary>
		public virtual void resetLicenseStatus()
		{
			lock (this)
			{
				mLicenses = null;
			}
			foreach (ContentIdAndStatus content in ILicenseManagerImpl.All)
			{
				content.mHasLicense = TriStateBoolean.NotSet;
			}
		}

		public virtual void requestLicenseForContentUi(ContentIdAndStatus content)
		{
			showProductsForContentId(content);
		}

		public virtual void requestLicenseForContentUiYesNo(string info, ContentIdAndStatus content)
		{
			AlertBox.showYesNo_AndExecuteIfYes(StringTable.mLicenceMgr_Title, info, new ShowProductsRunnable(this, content));
		}

		public virtual void showProductsForContentId(ContentIdAndStatus content)
		{
			ProductManager.me().showProductList(this, new ContentId[] { content }, true);
		}

		/// <summary>
		/// The licence code dialog: a licence the user got as hex code is added.
		/// </summary>
		public virtual void showLicDialog()
		{
			new LicenseCodeForm(this).show();
		}

		/// <summary>
		/// Asks the licence server for the licence of a purchase the store restored; runs on the
		/// caller's (worker) thread and reports the outcome before it returns.
		/// </summary>
		public virtual void requestLicenseForRestoredPaymentTransaction(AppPaymentResult payment, ILicenseForRestoredPaymentTransactionReceived received)
		{
			string contentId = ProductManager.me().getContentIdForProductId(payment.mProductId);
			string groupIdShort = null;
			string errorInfo = null;
			try
			{
				ApemapLicenseRequest request = new ApemapLicenseRequest("lic.create.step");
				if (contentId != null)
					request.setContentId(contentId);
				request.setInAppPaymentResult(platform.services.ServiceManager.me().getUserInfoService(), payment);
				request.setTransactionId(payment.mTransactionId);
				StringBuffer sb = new StringBuffer();
				request.toXml(sb);
				string answer = new TransportLayer().sendData(sb.ToString());
				RalrivelLicenseResponse response = new RalrivelLicenseResponse(new java.io.ByteArrayInputStream(System.Text.Encoding.UTF8.GetBytes(answer)));
				string licenseHex = (string)response.getProperties().get(DlgFormWaitForLicense.PROPERTY_LICENSE);
				if (licenseHex == null)
				{
					errorInfo = response.getErrorInfo() ?? StringTable.mLicencesNoLicenseFound;
				}
				else
				{
					AddLicenseResultInfo resultInfo = new AddLicenseResultInfo();
					IWebLicense license = addLicense(StringHelper.hex2bytes(licenseHex), resultInfo);
					if (license == null)
						errorInfo = resultInfo.mErrorInfo;
					else
						groupIdShort = "" + license.getGroupIdShort();
				}
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("requestLicenseForRestoredPaymentTransaction failed", e);
				errorInfo = System.ExceptionEx.getMessage(e) ?? e.ToString();
			}
			received.OnLicenseForRestoredPaymentTransactionReceived(contentId, groupIdShort, errorInfo);
		}

		public virtual bool isValid(LicenseRS license)
		{
			return license.mLicense != null
				&& LicenseFactory.verifyLicense(license.mLicense)
				&& license.mLicense.mContentId != null
				&& new ContentId(license.mLicense.mContentId).Equals(new ContentId(license.getContentId()))
				&& isInValidityWindow(license);
		}

		/// <summary>
		/// A licence without start and end time holds for ever; otherwise now must lie between.
		/// </summary>
		public static bool isInValidityWindow(ILicense license)
		{
			long start = license.getStartTime();
			long end = license.getEndTime();
			if (start == 0 && end == 0)
				return true;
			long now = SystemJava.currentTimeMillis();
			return start <= now && now <= end;
		}

		/// <summary>
		/// The records of the licence store, read once (and again after resetLicenseStatus).
		/// Records the handler cannot mend are looked up at the licence-info service once.
		/// </summary>
		public virtual VectorNS<LicenseRS> getLicenses()
		{
			lock (this)
			{
				if (mLicenses == null)
				{
					mLicenses = new VectorNS<LicenseRS>();
					LicenseBlockHandler handler = new LicenseBlockHandler(getDeviceIdOrNull(), WebLicenseInfoManager.Instance);
					RecordStore rs = RecordStore.openRecordStore(RECORD_STORE_NAME, true, RecordStoreMode.DEFAULT);
					try
					{
						RecordEnumeration en = rs.enumerateRecords(null, null, false);
						while (en.hasNextElement())
						{
							LicenseRS license = handler.getLicenseRS(rs, en.nextRecordId());
							if (license != null)
								mLicenses.add(license);
						}
					}
					finally
					{
						rs.closeRecordStore();
					}
					if (!mUnfixedBlocksProcessed)
					{
						mUnfixedBlocksProcessed = true;
						handler.processUnfixedBlocks(this);
					}
				}
				return mLicenses;
			}
		}

		public static byte[] getDeviceIdOrNull()
		{
			try
			{
				return ApplicationKey.getApplicationKey().getDeviceId();
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi("LicenseManager: no device id " + System.ExceptionEx.getMessage(e));
				return null;
			}
		}

		public class ShowProductsRunnable : Runnable
		{
			private LicenseManager mOwner;
			private ContentIdAndStatus mContent;

			public ShowProductsRunnable(LicenseManager owner, ContentIdAndStatus content)
			{
				mOwner = owner;
				mContent = content;
			}

			public virtual void run()
			{
				mOwner.showProductsForContentId(mContent);
			}
		}

		/// <summary>
		/// A text field for the licence code (hex); OK adds it and tells the outcome.
		/// </summary>
		public class LicenseCodeForm : FormLegacy, CommandListener
		{
			private LicenseManager mOwner;
			private TextField mCode;
			private Displayable mPrevious;

			public LicenseCodeForm(LicenseManager owner) : base(StringTable.mLicenceActivate)
			{
				mOwner = owner;
				mCode = new TextField(StringTable.mLicenceActivate, "", 1024, TextField.ANY);
				append(mCode);
				addCommand(GuiMaster.OK_CMD);
				addCommand(GuiMaster.BACK_CMD);
				setCommandListener(this);
			}

			public virtual void show()
			{
				mPrevious = GuiMaster.getDefaultDisplay().getCurrent();
				GuiMaster.getDefaultDisplay().setCurrent(this);
			}

			public virtual void commandAction(Command c, Displayable d)
			{
				GuiMaster.getDefaultDisplay().setCurrent(mPrevious);
				if (c != GuiMaster.OK_CMD)
					return;
				AddLicenseResultInfo resultInfo = new AddLicenseResultInfo();
				IWebLicense license = null;
				try
				{
					license = mOwner.addLicense(StringHelper.hex2bytes(mCode.getString().Trim()), resultInfo);
				}
				catch (System.Exception e)
				{
					resultInfo.mErrorInfo = System.ExceptionEx.getMessage(e);
				}
				if (license != null)
					AlertBox.showInfo2(StringTable.mLicenceMgr_Title, ProductManager.me().getInfoStringFromContentId(StringHelper.bytes2hex(license.getContentId())));
				else
					AlertBox.showInfo2(StringTable.mLicenceMgr_Title, resultInfo.mErrorInfo);
			}
		}
	}
}
