/*
 * Lists the user's web licenses as checkboxes and lets the user activate the checked ones for this
 * device. displayLicenses shows the form with a loading ticker and fills it when the async info
 * query returns, or offers a retry button on failure; requestImportLicensesForUser shows the form
 * only once its query answers. The activate command collects the checked entries and asks for
 * confirmation. It then requests the licenses for those group IDs, installs each one and reports
 * which were added and which failed. A non-null ticker marks a request in flight and is cleared
 * when the answer arrives.
 */
using System;
using valderen.platform;
using shared.valderen.services;
using shared.valderen.util;
using shared.valderen.web.dto;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;
using java.lang;
using java.util;
using pelvabex.gui;
using platform.services;
using pelvabex.apps.common;
using pelvabex.util;




namespace pelvabex.license.product
{
public class WebLicenseInfoDialog : FormLegacy
{
	/// <summary>
	/// Ties a checkbox to the product name and license info it stands for, so a selection can be
	/// mapped back to a group ID.
	/// </summary>
	public class Entry : ObjectJava
	{
		public CheckBoxItem mCheckBox;
		public string mName;
		public WebLicenseInfoDto mLicenseInfo;
		public Entry(CheckBoxItem checkBox, string name, WebLicenseInfoDto info)
		{
			mCheckBox = checkBox;
			mName = name;
			mLicenseInfo = info;
		}
	}


	/// <summary>
	/// Shared by all instances; the listener recognizes it by reference.
	/// </summary>
	public static Command ActivateCommand = new Command(StringTable.mActivateProduct, Command.SCREEN, 0);

	/// <summary>
	/// Rebuilt by fill, one entry per listed license, in list order.
	/// </summary>
	public VectorNS<Entry> entries = new VectorNS<Entry>();

	private void initMembers()
	{
	}


	public class CommandListener__1 : CommandListener
	{
		WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
		public CommandListener__1(WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0)
		{
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public virtual void  commandAction(Command c, Displayable d)
		{
			if (c == ActivateCommand)
			{
				This_xx_WebLicenseInfoDialog_0.actviateSelectedLicensed();
			}
			else
			{
				GuiMaster.setLayerCanvasDisplay();
			}
		}
	}


	internal WebLicenseInfoDialog(): base(StringTable.mReactivateProduct)
	{
		var This = this;
		initMembers();
		this.setTicker(null);
		this.addCommand(ActivateCommand);
		this.addCommand(GuiMaster.BACK_CMD);
		this.setCommandListener(new CommandListener__1(This));
	}

	/// <summary>
	/// Walks the entries in order, joining checked names with commas for the question and
	/// collecting their short group IDs. With A and B checked, the question text gets "A, B". With
	/// nothing checked, only an error is logged.
	/// </summary>
	public virtual void  actviateSelectedLicensed()
	{
		var This = this;
		var This_xx_WebLicenseInfoDialog_0 = this;
		StringBuffer sb = new StringBuffer();
		VectorNS<Long> groupIdsShort = new VectorNS<Long>();
		foreach (var entry in entries)
		{
			if (entry.mCheckBox.isSelected())
			{
				if (sb.Length() > 0)
					sb.append(", ");
				sb.append(entry.mName);
				groupIdsShort.add((Long) entry.mLicenseInfo.getGroupIdShort());
			}
		}
		if (sb.Length() != 0)
		{
			AlertBox.showYesNo(StringTable.mQuestion, StringHelper.replaceVariables(StringTable.mWebLicenseInfo_ActivateProducts, new []{sb.ToString()}), new CommandListener__2(groupIdsShort, This, This_xx_WebLicenseInfoDialog_0));
		}
		else
		{
			shared.valderen.util.Log.logError(StringTable.mWebLicenseInfo_NoProducts);
		}
	}

	public class CommandListener__2 : CommandListener
	{
		public class ILicenseResultReceived__1 : WebLicenseInfoManager.ILicenseResultReceived
		{
			WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
			public ILicenseResultReceived__1(WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0)
			{
				this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
			}
			public virtual void  onLicenseInfoReceived(Collection<LicenseDto> licenses, System.Exception failure)
			{
				This_xx_WebLicenseInfoDialog_0.setTicker(null);
				
				StringBuffer added = new StringBuffer();
				StringBuffer failed = new StringBuffer();
				if (licenses != null)
				{
					foreach (LicenseDto license in licenses)
					{
						// Starts as the content ID, so a failing name lookup still leaves a label
						// for the log and the report.
						string licName = license.getLicenseInfo().getContentId();
						try
						{
							licName = This_xx_WebLicenseInfoDialog_0.getProductName(license.getLicenseInfo());
							// An empty errorInfo means the server sent a license: its hex text is
							// decoded and installed, and a null from addLicense counts as a
							// failure. A non-empty errorInfo becomes the failure message.
							if ((license.errorInfo == null || license.errorInfo.Length == 0))
							{
								AddLicenseResultInfo addLicenseResultInfo = new AddLicenseResultInfo();
								if (LicenseManager.me().addLicense(StringHelper.hex2bytes(license.license), addLicenseResultInfo) != null)
								{
									if (added.Length() > 0)
										added.append("\n");
									added.append(licName);
								}
								else
								{
									throw new System.Exception("Failed!");
								}
							}
							else
							{
								throw new System.Exception(license.errorInfo);
							}
						}
						catch (System.Exception e)
						{
							// Failures are collected instead of ending the loop, so the remaining
							// licenses are still tried; each line reads name - message.
							shared.valderen.util.Log.logErrorNoUi("add license \"" + licName + "\"", e);
							if (failed.Length() > 0)
								failed.append("\n");
							failed.append(licName + " - " + e.Message);
						}
					}
					// The summary appears whenever a license list came back, even if nothing was
					// added. For example, if A was added and B failed with X, it shows the success
					// text, A, a blank line, the error heading and B - X.
					string failedStr = "";
					if (failed.Length() > 0)
					{
						failedStr = "\n\n" + StringTable.mError + ":\n" + failed;
					}
					pelvabex.gui.AlertBox.showInfoOk(StringTable.mInformation, StringTable.mWebLicenseInfo_ActivateSuccess + "\n" + added + failedStr);
				}
				// A failure is logged on its own and may arrive with or without a list.
				if (failure != null)
				{
					shared.valderen.util.Log.logError(failure.Message, failure);
				}
			}
		}
		
		VectorNS<Long> groupIdsShort;
		WebLicenseInfoDialog This;
		WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
		public CommandListener__2(VectorNS<Long> groupIdsShort, WebLicenseInfoDialog This, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0)
		{
			this.groupIdsShort = groupIdsShort;
			this.This = This;
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public virtual void  commandAction(Command c, Displayable d)
		{
			// The alert replaced the form, so the form is shown again for both answers; only YES
			// sends a request.
			GuiMaster.getDefaultDisplay().setCurrent(This);
			if (c == AlertBox.YES)
			{
				try
				{
					#region CreateRequest
					string myDeviceId = getDeviceId();
					bool isIphone = Platform.Instance.isIphone();
					// The request carries an empty version string.
					string version = "";
					GetLicenseDto dto = new GetLicenseDto(myDeviceId, CollectionHelper.toLongArray(groupIdsShort), isIphone, version); 
					#endregion
					// The ticker stays until the result callback clears it.
					This_xx_WebLicenseInfoDialog_0.setTicker(new Ticker(StringTable.mLoading));
					WebLicenseInfoManager.Instance.getLicenseAsync(dto, new ILicenseResultReceived__1(This_xx_WebLicenseInfoDialog_0));
				}
				catch (System.Exception E)
				{
					Log.logError(E.Message, E);
				}
			}
		}
	}


	public class ILicenseInfoResultReceived__1 : WebLicenseInfoManager.ILicenseInfoResultReceived
	{
		IUserInfoService userInfoService;
		WebLicenseInfoDialog dlg;
		public ILicenseInfoResultReceived__1(IUserInfoService userInfoService, WebLicenseInfoDialog dlg)
		{
			this.userInfoService = userInfoService;
			this.dlg = dlg;
		}
		public virtual void  onLicenseInfoReceived(Collection<WebLicenseInfoDto> infos, System.Exception failure)
		{
			// The form is filled only on a clean result. A failure replaces the content with a
			// retry button, and the ticker is cleared either way.
			if (infos != null && failure == null)
			{
				dlg.fill(infos);
			}
			if (failure != null)
			{
				Log.logError(failure.Message);
				dlg.addRetryButton(userInfoService);
			}
			dlg.setTicker(null);
		}
	}

	public static void  displayLicenses(IUserInfoService userInfoService)
	{
		// Does nothing without a user info service. Otherwise the form is shown first with a
		// loading ticker, and the query uses the user's tokens.
		if (userInfoService != null)
		{
			WebLicenseInfoDialog dlg = new WebLicenseInfoDialog();
			GuiMaster.getDefaultDisplay().setCurrent(dlg);
			dlg.setTicker(new Ticker(StringTable.mLoading));
			WebLicenseInfoSearchDto dto = new WebLicenseInfoSearchDto(UserInfoServiceHelper.getUserTokens(userInfoService));
			WebLicenseInfoManager.Instance.getLicenseInfoAsync(dto, new ILicenseInfoResultReceived__1(userInfoService, dlg));
		}

	}

	public class ILicenseInfoResultReceived__2 : WebLicenseInfoManager.ILicenseInfoResultReceived
	{
		WebLicenseInfoDialog dlg;
		public ILicenseInfoResultReceived__2(WebLicenseInfoDialog dlg)
		{
			this.dlg = dlg;
		}
		public virtual void  onLicenseInfoReceived(Collection<WebLicenseInfoDto> infos, System.Exception failure)
		{
			dlg.fill(infos);
			GuiMaster.getDefaultDisplay().setCurrent(dlg);
		}
	}

	/// <summary>
	/// The form is not shown here; the callback fills it and makes it current once infos arrive.
	/// </summary>
	public static void  requestImportLicensesForUser(IUserInfoService userInfoService, ILicenseManager licMgr, bool connectLocalLicenses)
	{
		WebLicenseInfoDialog dlg = new WebLicenseInfoDialog();
		WebLicenseInfoManager.Instance.getLicenseInfoForUserIfNotPresentAsync(userInfoService, licMgr, connectLocalLicenses, new ILicenseInfoResultReceived__2(dlg));
	}

	/// <summary>
	/// Clears the form and the entries, then appends each info's items, skipping nulls. With no
	/// infos, an error message is the only content.
	/// </summary>
	public virtual void  fill(Collection<WebLicenseInfoDto> webLicenseInfos)
	{
		deleteAll();
		entries.clear();
		int countNo = 0;
		foreach (var weblicenceInfo in webLicenseInfos)
		{
			Item[] items = licenceToListItem(weblicenceInfo);
			foreach (var item in items)
			{
				if (item != null)
					this.append(item);
			}
			countNo++;
		}

		if (countNo == 0)
		{
			append(StringTable.mError_0136);
		}
	}

	public class SimpleButton__1 : SimpleButton
	{
		IUserInfoService userInfoService;
		WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
		public SimpleButton__1(System.String p0, IUserInfoService userInfoService, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0):base(p0)
		{
			this.userInfoService = userInfoService;
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public SimpleButton__1(System.String p0, System.String p1, IUserInfoService userInfoService, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0):base(p0, p1)
		{
			this.userInfoService = userInfoService;
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public override void  onClick()
		{
			// A retry opens a new form through displayLicenses instead of refilling this one.
			displayLicenses(userInfoService);
		}
	}
	/// <summary>
	/// Replaces all form content with a single retry button.
	/// </summary>
	public virtual void  addRetryButton(IUserInfoService userInfoService)
	{
		var This = this;
		deleteAll();
		SimpleButton retryButton = new SimpleButton__1(StringTable.mRepeat, userInfoService, This);
		this.append(retryButton);
	}

	public virtual string getProductName(WebLicenseInfoDto info)
	{
		Product prod = ProductManager.me().getProductFromContentId(info.getContentId());
		if (prod == null)
		{
			// Content IDs unknown to the product manager show as No Product.
			return "No Product";
		}
		else
		{
			return prod.mName;
		}
	}

	/// <summary>
	/// Returns the device ID as hex, or null after logging when it cannot be read.
	/// </summary>
	public static string getDeviceId()
	{
		try
		{
			return StringHelper.bytes2hex(ApplicationKey.getApplicationKey().getDeviceId());
		}
		catch (System.Exception e)
		{
            Log.logErrorNoUi("getDeviceId failed! " + e.Message, e);
			return null;
		}
	}

	public class SimpleButton__2 : SimpleButton
	{
		string productName;
		WebLicenseInfoDto info;
		WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
		public SimpleButton__2(System.String p0, string productName, WebLicenseInfoDto info, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0):base(p0)
		{
			this.productName = productName;
			this.info = info;
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public SimpleButton__2(System.String p0, System.String p1, string productName, WebLicenseInfoDto info, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0):base(p0, p1)
		{
			this.productName = productName;
			this.info = info;
			this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
		}
		public override void  onClick()
		{
			// A ticker means a request is still running, so further clicks are ignored until it
			// clears.
			if (This_xx_WebLicenseInfoDialog_0.getTicker() != null)
			{
				return ;
			}
			This_xx_WebLicenseInfoDialog_0.setTicker(new Ticker(StringTable.mLoading));
			// Queries info for this one license by its short group ID; the answer opens a details
			// box.
			WebLicenseInfoSearchDto dto = new WebLicenseInfoSearchDto(new long[]{info.getGroupIdShort()});
			WebLicenseInfoManager.Instance.getLicenseInfoAsync(dto, new ILicenseInfoResultReceived__3(productName, This_xx_WebLicenseInfoDialog_0));
		}
		public class ILicenseInfoResultReceived__3 : WebLicenseInfoManager.ILicenseInfoResultReceived
		{
			string productName;
			WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0;
			public ILicenseInfoResultReceived__3(string productName, WebLicenseInfoDialog This_xx_WebLicenseInfoDialog_0)
			{
				this.productName = productName;
				this.This_xx_WebLicenseInfoDialog_0 = This_xx_WebLicenseInfoDialog_0;
			}
			public virtual void  onLicenseInfoReceived(Collection<WebLicenseInfoDto> infos, System.Exception failure)
			{
				This_xx_WebLicenseInfoDialog_0.displayWebLicenseInfoDetails(productName, infos, failure);
			}
		}
	}


	public virtual Item[] licenceToListItem(WebLicenseInfoDto info)
	{
		var This_xx_WebLicenseInfoDialog_0 = this;
		StringBuffer sb = new StringBuffer();
		// Also writes the reason into sb when the license is not valid for this device.
		bool b = WebLicenseInfoManager.Instance.isLicenseStillValid(getDeviceId(), info, sb);
		string prodName = getProductName(info);
		SimpleButton button = new SimpleButton__2("Info", prodName, info, This_xx_WebLicenseInfoDialog_0);
		StringItem info2 = null;
		SimpleLink infolink = null;
		CheckBoxItem cbox = new CheckBoxItem(prodName);
		cbox.mTag = info;
		// Valid licenses start checked. Invalid ones are unchecked and disabled, so activation
		// cannot pick them, and the reason and a help link are shown below them.
		cbox.setSelectedIndex(true);
		if (!b)
		{
			cbox.setSelectedIndex(false);
			cbox.setEnabled(false);
			info2 = new StringItem(null, sb.ToString());
			info2.setItemTextColor(-32768);
			infolink = new SimpleLink(StringTable.mProdcutButtonMoreInfo).setUrl("http://help.maps.example/wiki/index.php/Erkl%C3%A4rung_des_Lizenzsystem");
			infolink.setItemTextColor(-32768);
		}
		HorizontalGrouper hg =
		new HorizontalGrouper(new GrouperItem[]{new GrouperItem(cbox, 99), new GrouperItem(button, 1)});
		// Registering the entry here lets actviateSelectedLicensed find this checkbox.
		entries.add(new Entry(cbox, prodName, info));
		// The last two items are null for a valid license, and fill skips them.
		return new Item[]{hg, info2, infolink};
	}

	public virtual void  displayWebLicenseInfoDetails(string productName, Collection<WebLicenseInfoDto> infos, System.Exception failure)
	{
		// Clearing the ticker first re-enables the Info buttons, whatever the outcome.
		setTicker(null);
		if (failure != null)
		{
			Log.logError(failure.Message);
		}
		else
		{
			// Only the first returned info is shown.
			WebLicenseInfoDto wli = infos.iterator().next();
			AlertBox.showInfoOk(productName, WebLicenseInfoUtil.toWebLicenseInfoString(wli).ToString());
		}
	}
}

}
