/*
 * Shows the purchasable products as a list with lock or unlock icons and handles three paths:
 * loading, details and restoring purchases. Loading starts in show(), which records the previous
 * screen and runs LoadProductsTask; its init fills mProducts and its show turns each product into
 * a list row in the same order. Picking a row runs ProductDetailsTask, which may first fetch store
 * product data through ProductInfoReceiver before opening the detail view. A restore goes from the
 * payment store to RestoredTransactionReceiver, then to RestoreTask, then to one LicenseReceiver
 * per transaction, and ends in a summary alert. All of these share mProducts, mPrevious and the
 * licensesGot vector.
 */
using System;

using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license.paymentapp;
using pelvabex.util;

using shared.valderen.license;
using shared.valderen.license.paymentapp;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.web.dto;
using shared.valderen.util;

using java.lang;

using java.util;
using platform.services;

using shared;
using javax.microedition.lcdui;


namespace pelvabex.license.product
{
/// <summary>
/// A list screen that acts as its own command listener. Row i always corresponds to mProducts[i].
/// </summary>
public class ProductList : RichList, CommandListener
{
/// <summary>
/// Set as the select command in the constructor, so choosing a row fires it in commandAction.
/// </summary>
public  static Command CommandDetails = new Command(StringTable.mProductDetails, Command.HELP, 1);
public  static Command CommandRestoreLicenses = new Command(StringTable.mReactivateProduct, Command.SCREEN, 1);
public  static Command CommandEnterLicenseCode = new Command(StringTable.mLicenceActivate, Command.SCREEN, 2);

    /// <summary>
    /// Replaced by LoadProductsTask.init. Rows are appended in array order, so the selected row
    /// index is used directly as an index into this array.
    /// </summary>
    public  Product[] mProducts;
    /// <summary>
    /// The screen that was current when show was called. BACK, a finished restore and the restore
    /// alert's OK all return to it.
    /// </summary>
    public  Displayable mPrevious;
    public  VectorNS<WebLicenseInfoDto> mWebLicenceInfos;
    public  VectorNS<CheckBoxItem> mCheckBoxItems;
    /// <summary>
    /// Set only by show, so the enter-license-code command depends on show having run first.
    /// </summary>
    public  ILicenseManager mLicMgr;
    /// <summary>
    /// Holds the detail view most recently opened by ProductDetailsTask.show.
    /// </summary>
    public  ProductDetailView mProductDetailView;

    private  void initMembers()
    {
        mWebLicenceInfos = new VectorNS<WebLicenseInfoDto>();
        mCheckBoxItems = new VectorNS<CheckBoxItem>();
    }

    public ProductList()
      : base(StringTable.mProducts, 1)
    {
        initMembers();

        addCommand(GuiMaster.BACK_CMD);

        // The restore command appears if either restore path is available.
        // restorePaymentTransactions checks both conditions separately and may run both.
        if (AppPaymentManager.getPayment().isRestoreSupported() ||
            ServiceManager.me().getUserInfoService() != null)
        {
            addCommand(CommandRestoreLicenses);
        }

        addCommand(CommandEnterLicenseCode);
        setSelectCommand(CommandDetails);

        setCommandListener(this);
    }

    /// <summary>
    /// With no content ids the location is never looked up and the loaded products are not filtered
    /// by content.
    /// </summary>
    public virtual void show(ILicenseManager licMgr)
    {
        this.show(licMgr, null, true);
    }

    /// <summary>
    /// The ticker stays visible until ProductDetailsTask.show clears it. An exception thrown while
    /// starting the task is only printed.
    /// </summary>
    public virtual void showProductDetails(Product product)
    {
        try
        {
            setTicker(new Ticker(StringTable.mLoadProductInfo));

            Executor.exec(new ProductDetailsTask(UITask.ManualNext, product, this));
        }
        catch (System.Exception e)
        {
            System.ExceptionEx.printStackTrace(e);
        }
    }

    /// <summary>
    /// Captures the current screen before setting this list as current. Reversing the two steps
    /// would store the list itself as mPrevious, and BACK would then go nowhere.
    /// </summary>
    public virtual void show(ILicenseManager licMgr, ContentId[] contentIds, bool filterByLocation)
    {
        mLicMgr = licMgr;

        mPrevious = GuiMaster.getDefaultDisplay().getCurrent();

        setTicker(new Ticker(StringTable.mLoadProductInfo));
        GuiMaster.getDefaultDisplay().setCurrent(this);

        Coordinate currentLocation = null;

        // The location is requested only when content ids are given and filterByLocation is true.
        // If the lookup fails it is logged and loading goes on with a null location.
        if ((contentIds != null) && (contentIds.Length != 0))
        {
            try
            {
                if (filterByLocation)
                {
                    currentLocation = Application.getInstance().getMap().getLocation();
                }
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("Get currentLocation failed!", e);
            }
        }

        var currentLocationFinal = currentLocation;

        Executor.exec(new LoadProductsTask(contentIds, currentLocationFinal, licMgr, this));
    }

    /// <summary>
    /// Back, restore and enter-code are handled before any selection is read, so they work on an
    /// empty list. Other commands index mProducts by the selected row. If products are not loaded
    /// yet or no row is selected, the resulting exception is dropped by the empty catch. Separator
    /// rows are ignored.
    /// </summary>
    public virtual void commandAction(Command c, Displayable d)
    {
        try
        {
            if (c == GuiMaster.BACK_CMD)
            {
                GuiMaster.getDefaultDisplay().setCurrent(mPrevious);

                return;
            }
            else if (c == CommandRestoreLicenses)
            {
                restorePaymentTransactions();

                return;
            }
            else if (c == CommandEnterLicenseCode)
            {
                mLicMgr.showLicDialog();

                return;
            }

            int index = this.getSelectedIndex();

            Product product = null;

            product = mProducts[index];

            if (product == null)
            {
                Log.logError("No product selected! (" + index + ")");

                return;
            }

            if (product is ProductSeparator)
            {
                return;
            }

            if (c == CommandDetails)
            {
                showProductDetails(product);
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// The store restore and the web account path are independent, and both run when both are
    /// available.
    /// </summary>
    public virtual void restorePaymentTransactions()
    {
        if (AppPaymentManager.getPayment().isRestoreSupported())
        {
            setTicker(new Ticker(StringTable.mReactivateProduct + "..."));

            // Shared collector passed down to every RestoreTask and LicenseReceiver of this
            // restore. Each entry is a string[3] holding content id, short group id and error
            // info.
            Vector<object> licensesGot = new Vector<object>();

            AppPaymentManager.getPayment().startRestoreTransactions(new RestoredTransactionReceiver(licensesGot, this));
        }

        if (ServiceManager.me().getUserInfoService() != null)
        {
            valderen.platform.Platform.Instance.requestAccounts(new ShowWebLicensesRunnable());
        }
    }

    /// <summary>
    /// Counts of 0 and 1 take the singular wording. For example, 3 gives "3 " +
    /// mProductTransactions + " " + mProductTransSuccess.
    /// </summary>
    public  static string getTransaktionenSuccessString(int successCount)
    {
        if (successCount <= 1)
        {
            return successCount + " " + StringTable.mProductTransaction + " " + StringTable.mProductTransSuccess;
        }
        else
        {
            return successCount + " " + StringTable.mProductTransactions + " " + StringTable.mProductTransSuccess;
        }
    }

    /// <summary>
    /// Same pluralisation rule as the success string, used with the failure suffix.
    /// </summary>
    public  static string getTransaktionenErrorString(int errorCount)
    {
        if (errorCount <= 1)
        {
            return errorCount + " " + StringTable.mProductTransaction + " " + StringTable.mProductTransNoSuccess;
        }
        else
        {
            return errorCount + " " + StringTable.mProductTransactions + " " + StringTable.mProductTransNoSuccess;
        }
    }

    /// <summary>
    /// Indexes the store infos by mProductId, so with duplicate ids the last one wins. Each product
    /// with a non-null in-app id gets its matching info, or null if the store returned none for it.
    /// Products without an in-app id keep their current payment product.
    /// </summary>
    public static  void mergeProductInfos(Product[] products, AppPaymentProduct[] productInfos)
    {
        Hashtable h = new Hashtable();

        for (int i = 0; i < productInfos.Length; i++)
        {
            h.put(productInfos[i].mProductId, productInfos[i]);
        }

        for (int i = 0; i < products.Length; i++)
        {
            if (products[i].mInAppPaymentProductId != null)
            {
                products[i].mPaymentProduct = (AppPaymentProduct)h.get(products[i].mInAppPaymentProductId);
            }
        }
    }

    /// <summary>
    /// Separators become a bare row with only a name. Other products get a lock icon when
    /// unlicensed and an unlock icon when licensed. Their description gets a valid-until line when
    /// the end time is above 0 and a group line when the group id is above 0. For example, end time
    /// 0 and group 42 give description + "\n" + mLicenceMgr_Title + " 42".
    /// </summary>
    public static  ListItem product2ListItem(Product product)
    {
        ListItem item = null;

        if (product is ProductSeparator)
        {
            item = new ListItem(product.mName, null, "");
        }
        else
        {
            Image I = Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, (product.mLicense == null) ? "lock_normal.svg" : "unlock_normal.svg");

            string licensenstr = "";
            string groupStr = "";

            try
            {
                if (product.mLicense != null)
                {
                    long endDate = product.mLicense.getEndTime();

                    if (endDate > 0)
                    {
                        Date date = new Date(endDate);

                        licensenstr = "\n" + StringTable.mLicenseValidUntil + " " + DateHelper.date2string(date);
                    }

                    int groupId = product.mLicense.getGroupIdShort();

                    if (groupId > 0)
                    {
                        groupStr = "\n" + StringTable.mLicenceMgr_Title + " " + groupId;
                    }
                }
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("EndDate Parsing", e);
            }

            item = new ListItem(product.mName, I, product.mDescription + licensenstr + groupStr);
        }

        return item;
    }

    /// <summary>
    /// Opens the detail view for one product, first fetching store data when the product has none
    /// yet.
    /// </summary>
    public class ProductDetailsTask : UITask
    {
        private Product mProduct;
        private ProductList mOwner;

        public ProductDetailsTask(bool manualNext, Product product, ProductList owner)
          : base(manualNext)
        {
            mProduct = product;
            mOwner = owner;
        }

        /// <summary>
        /// When the chosen product lacks store data and billing is supported, infos are requested
        /// for every product id in the list, not only the chosen one. In every other case the task
        /// moves on at once.
        /// </summary>
        public override void init()
        {
            if (mProduct.mPaymentProduct == null)
            {
                if (AppPaymentManager.getPayment().isBillingSupported())
                {
                    AppPaymentManager.getPayment().requestProductInfos(
                        ProductManager.toProductIdsArray(mOwner.mProducts),
                        new ProductInfoReceiver(mOwner, this));
                }
                else
                {
                    manualNext();
                }
            }
            else
            {
                manualNext();
            }
        }

        /// <summary>
        /// Clears the loading ticker and builds a fresh detail view on each call.
        /// </summary>
        public override void show()
        {
            mOwner.setTicker(null);

            try
            {
                mOwner.mProductDetailView = new ProductDetailView(mOwner, mProduct);

                GuiMaster.getDefaultDisplay().setCurrent(mOwner.mProductDetailView);
            }
            catch (System.Exception e)
            {
                Log.logError("Error displaying product details.", e);
            }
        }

        public class ProductInfoReceiver : IProductInfoReceived
        {
            private ProductList mOwner;
            private ProductDetailsTask mTask;

            public ProductInfoReceiver(ProductList owner, ProductDetailsTask task)
            {
                mOwner = owner;
                mTask = task;
            }

            /// <summary>
            /// A null result leaves the products unchanged, but the task still advances, so the
            /// detail view opens without store data.
            /// </summary>
            public virtual void OnProductInfosReceived(AppPaymentProduct[] productInfos)
            {
                if (productInfos != null)
                {
                    mergeProductInfos(mOwner.mProducts, productInfos);
                }

                mTask.manualNext();
            }
        }
    }

    public class LoadProductsTask : UITask
    {
        private ContentId[] mContentIds;
        private Coordinate mCurrentLocation;
        private ILicenseManager mLicMgr;
        private ProductList mOwner;

        public LoadProductsTask(ContentId[] contentIds, Coordinate currentLocation, ILicenseManager licMgr, ProductList owner)
        {
            mContentIds = contentIds;
            mCurrentLocation = currentLocation;
            mLicMgr = licMgr;
            mOwner = owner;
        }

        /// <summary>
        /// Refreshes the product list, and updates license info only when a license manager was
        /// passed. It then keeps visible products and sorts and filters them only when content ids
        /// were given. Replacing mOwner.mProducts here is what later row selections read.
        /// </summary>
        public override void init()
        {
            ProductManager.me().updateProductList();

            if (mLicMgr != null)
            {
                ProductManager.me().updateLicenseInfoInProducts(mLicMgr);
            }

            mOwner.mProducts = ProductManager.me().getProducts(ProductManager.VisibleOnly);

            if ((mContentIds != null) && (mContentIds.Length != 0))
            {
                mOwner.mProducts = ProductManager.sortAndFilterProducts(mOwner.mProducts, mContentIds, mCurrentLocation, false);
            }
        }

        /// <summary>
        /// Rebuilds the rows from scratch, one per product in array order, so the index mapping
        /// holds. Any error from init is logged, and the ticker is cleared in all cases.
        /// </summary>
        public override void show()
        {
            mOwner.deleteAll();

            if (mOwner.mProducts != null)
            {
                for (int i = 0; i < mOwner.mProducts.Length; i++)
                {
                    mOwner.appendEx(product2ListItem(mOwner.mProducts[i]));
                }
            }

            if (mErr != null)
            {
                Log.logError("Error retrieving product-information.", mErr);
            }

            mOwner.setTicker(null);
        }
    }

    public class RestoredTransactionReceiver : IRestoredTransactionReceived
    {
        private Vector<object> mLicensesGot;
        private ProductList mOwner;

        public RestoredTransactionReceiver(Vector<object> licensesGot, ProductList owner)
        {
            mLicensesGot = licensesGot;
            mOwner = owner;
        }

        /// <summary>
        /// Every restore callback starts its own RestoreTask, and each one shares the licensesGot
        /// vector created by restorePaymentTransactions.
        /// </summary>
        public virtual void OnTransactionRestored(AppPaymentResult[] restoredTransactions)
        {
            Executor.exec(new RestoreTask(UITask.ManualNext, mLicensesGot, restoredTransactions, mOwner));
        }
    }

    public class RestoreTask : UITask
    {
        private Vector<object> licensesGot;
        private AppPaymentResult[] restoredTransactions;
        private ProductList mOwner;

        public RestoreTask(bool manualNext, Vector<object> licensesGot, AppPaymentResult[] restoredTransactions, ProductList owner)
          : base(manualNext)
        {
            this.licensesGot = licensesGot;
            this.restoredTransactions = restoredTransactions;
            mOwner = owner;
        }

        /// <summary>
        /// Throws when the store returned no transactions. Otherwise it joins the transaction ids
        /// for the stored message and asks for one license per transaction; for example, ids A and
        /// B store "RestoredTransaction: A, B". Each request gets its own LicenseReceiver, which
        /// advances the task.
        /// </summary>
        public override void init()
        {
            int cnt = restoredTransactions.Length;

            if (cnt <= 0)
            {
                throw new System.Exception("No transaction has been found!");
            }

            StringBuffer str = new StringBuffer();

            for (int i = 0; i < cnt; i++)
            {
                if (str.Length() != 0)
                {
                    str.append(", ");
                }

                str.append(restoredTransactions[i].mTransactionId);

                LicenseManager.me().requestLicenseForRestoredPaymentTransaction(restoredTransactions[i],
                    new LicenseReceiver(licensesGot, restoredTransactions, this));
            }

            LicenseMessages.storeMessage("RestoredTransaction: " + str);
        }

        /// <summary>
        /// Returns to the previous screen and then tallies the collected entries. A null error info
        /// counts as success and any other value as failure.
        /// </summary>
        public override void show()
        {
            mOwner.setTicker(null);

            try
            {
                GuiMaster.getDefaultDisplay().setCurrent(mOwner.mPrevious);

                StringBuffer errorProducts = new StringBuffer();
                StringBuffer successProducts = new StringBuffer();

                int successCount = 0;
                int errorCount = 0;

                for (int i = 0; i < licensesGot.size(); i++)
                {
                    string[] entry = (string[])licensesGot.elementAt(i);
                    string contentId = entry[0];
                    string productName = ProductManager.me().getInfoStringFromContentId(contentId);
                    string groupIdShort = entry[1];
                    string errorInfo = entry[2];

                    if (errorInfo == null)
                    {
                        successCount++;

                        // Successes with an empty product name are counted but not listed by name.
                        if (productName.Length > 0)
                        {
                            successProducts.append("\"").append(productName).append("\" (Code: ");
                            successProducts.append(groupIdShort).append(")");
                            successProducts.append("\n");
                        }
                    }
                    else
                    {
                        errorCount++;

                        // An unnamed failure is labelled with the running failure count, so the
                        // second unnamed failure appears as "2".
                        if (productName.Length == 0)
                        {
                            productName = "" + errorCount;
                        }

                        errorProducts.append("\"").append(productName).append("\" ").append("\n");
                        errorProducts.append(errorInfo).append("\n\n");
                    }
                }

                StringBuffer message = new StringBuffer();

                if (successCount > 0)
                {
                    message.append(ProductList.getTransaktionenSuccessString(successCount) + ":\n");
                    message.append(successProducts);
                    message.append("\n");
                }

                if (errorCount > 0)
                {
                    message.append(getTransaktionenErrorString(errorCount) + ":\n");
                    message.append(errorProducts);
                }

                // If nothing was collected, a no-license-found text is shown instead of an empty
                // message.
                if ((errorCount == 0) && (successCount == 0))
                {
                    message.append(StringTable.mLicencesNoLicenseFound);
                }

                // Confirming the alert goes back to mPrevious through ReturnToPreviousListener.
                AlertBox.showOK(StringTable.mInformation, message.ToString(), new ReturnToPreviousListener(mOwner));
            }
            catch (System.Exception e)
            {
                Log.logError("Error displaying product details!", e);
            }
        }

        public class LicenseReceiver : ILicenseForRestoredPaymentTransactionReceived
        {
            private Vector<object> licensesGot;
            private AppPaymentResult[] restoredTransactions;
            private RestoreTask mTask;

            public LicenseReceiver(Vector<object> licensesGot, AppPaymentResult[] restoredTransactions, RestoreTask task)
            {
                this.licensesGot = licensesGot;
                this.restoredTransactions = restoredTransactions;
                mTask = task;
            }

            /// <summary>
            /// Records one result. When the vector holds as many entries as there are transactions,
            /// the task moves to show; with two transactions, the second callback triggers it.
            /// </summary>
            public virtual void OnLicenseForRestoredPaymentTransactionReceived(string contentId, string groupIdShort, string errorInfo)
            {
                licensesGot.addElement(new string[] { contentId, groupIdShort, errorInfo });

                if (licensesGot.size() >= restoredTransactions.Length)
                {
                    mTask.manualNext();
                }
            }
        }

        public class ReturnToPreviousListener : CommandListener
        {
            private ProductList mOwner;

            public ReturnToPreviousListener(ProductList owner)
            {
                mOwner = owner;
            }

            /// <summary>
            /// Any command on the alert returns to the screen saved in mPrevious.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d)
            {
                GuiMaster.getDefaultDisplay().setCurrent(mOwner.mPrevious);
            }
        }
    }

    /// <summary>
    /// Passed to requestAccounts. When run, it shows the web license dialog for the current user
    /// info service.
    /// </summary>
    public class ShowWebLicensesRunnable : Runnable
    {
        public virtual void run()
        {
            WebLicenseInfoDialog.displayLicenses(ServiceManager.me().getUserInfoService());
        }
    }
}
}
