using java.lang;
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.license;
using shared.valderen.license.paymentapp;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.license.payment;
using pelvabex.license.paymentapp;

namespace pelvabex.license.product
{
	/// <summary>
	/// The details of one product of the product list: its description and picture, the licence
	/// held for it (valid until) or else its store price, with the commands to buy it (through the
	/// in-app store; a paid purchase then fetches the licence from the licence server), to open
	/// its info page and to go back to the list.
	/// </summary>
	public class ProductDetailView : FormLegacy, CommandListener, IPaymentFinished
	{
		public static Command CommandBuy = new Command(StringTable.mProdcutButtonBuy, Command.SCREEN, 1);
		public static Command CommandMoreInfo = new Command(StringTable.mProdcutButtonMoreInfo, Command.SCREEN, 2);

		/// <summary>
		/// Set while the store handles a purchase; one purchase at a time.
		/// </summary>
		public static bool mPaymentInProgress;

		public ProductList mOwner;
		public Product mProduct;

		public ProductDetailView(ProductList owner, Product product) : base(product.mName)
		{
			mOwner = owner;
			mProduct = product;
			Image image = product.getImage();
			if (image != null)
				append(new ImageItem(null, image, ImageItem.LAYOUT_CENTER, product.mName));
			append(new StringItem(null, product.getDescriptionLong()));
			ILicense license = product.getLicense();
			if (license != null)
			{
				if (license.getEndTime() != 0)
					append(new StringItem(StringTable.mLicenseValidUntil, new java.util.Date(license.getEndTime()).ToString()));
			}
			else if (!product.isNoPayment())
			{
				append(new StringItem(StringTable.mProdcutPrice, product.mPaymentProduct != null ? product.mPaymentProduct.mPrice : StringTable.mPayNoPriceDownload));
				if (product.mInAppPaymentProductId != null)
					addCommand(CommandBuy);
			}
			if (product.mInfoUrl != null)
				addCommand(CommandMoreInfo);
			addCommand(GuiMaster.BACK_CMD);
			setCommandListener(this);
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			if (c == GuiMaster.BACK_CMD)
			{
				GuiMaster.getDefaultDisplay().setCurrent(mOwner);
			}
			else if (c == CommandMoreInfo)
			{
				AlertBox.showIntent(mProduct.mInfoUrl);
			}
			else if (c == CommandBuy)
			{
				if (mPaymentInProgress)
				{
					AlertBox.showInfo2(StringTable.mProductInfo, StringTable.mProductPaymentInProgress);
					return;
				}
				mPaymentInProgress = true;
				try
				{
					AppPaymentManager.getPayment().startPayment(new AppPaymentRequest(mProduct.mInAppPaymentProductId, this));
				}
				catch (System.Exception e)
				{
					mPaymentInProgress = false;
					Log.logError(StringTable.mProductInfo, e);
				}
			}
		}

		/// <summary>
		/// Only a paid purchase goes on to the licence server, which issues the licence for it.
		/// </summary>
		public virtual void OnPaymentFinished(AppPaymentResult paymentStatus)
		{
			mPaymentInProgress = false;
			if (paymentStatus.mSuccessfull)
			{
				new RalrivelLicenseProvider().startGetLicense(StringHelper.bytes2hex(mProduct.mContentId), paymentStatus);
			}
			else if (!AppPaymentResult.HiddenError.Equals(paymentStatus.mErrorInfo))
			{
				AlertBox.showInfo2(StringTable.mProductInfo, paymentStatus.mErrorInfo);
			}
		}
	}
}
