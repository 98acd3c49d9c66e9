/*
 * Keeps one fixed catalog of Product entries and looks products up by in-app product id, by
 * content id (bytes or hex) or by license. The catalog array is built once per instance, and every
 * lookup scans it in order, so the first match wins. updateLicenseInfoInProducts writes license
 * and web license data into those same Product objects, and later lookups and
 * sortAndFilterProducts read that data back. The shared instance comes from me() and is dropped by
 * initStatic(). sortAndFilterProducts turns unlicensed products into one list, using
 * ProductSeparator entries as section headings.
 */
using java.lang;
using java.util;
using shared.valderen.collection;
using shared.valderen.lang;
using shared.valderen.license;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.web.dto;
using valderen.platform;
using pelvabex.util;

namespace pelvabex.license.product
{
	public class ProductManager : ObjectJava
	{
		/// <summary>
		/// Shared instance, created lazily by me() and cleared by initStatic().
		/// </summary>
		public static ProductManager Instance;
		public static bool VisibleOnly = true;
	
		/// <summary>
		/// Holds the list made by the most recent showProductList call; each call replaces it.
		/// </summary>
		public ProductList mProductList;
        /// <summary>
        /// The catalog. Its order decides which entry a first-match lookup returns, and its Product
        /// objects are changed in place by updateLicenseInfoInProducts.
        /// </summary>
        public Product[] mProducts;

        private void initMembers()
        {
            // The T-Mobile and Telering entries reuse "P15", the in-app id of the AustrianMap
            // entry further down. They also call enableOnlyVisibleIfLicense, which getProductById
            // checks so that it can skip them.
            this.mProducts = new Product[]
            {
            new Product(ILicenseManagerImpl.AustrianMapTmobile, "P15", "AustrianMap T-Mobile", StringTable.mProduct_AustrianMap_Info,  "http://shop.example/wiki/index.php/Produkt_AustrianMap_T-Mobile", BoundingBox.NoBoundingBox, ILicenseManagerImpl.AustrianMapTmobile).enableNoPayment().enableOnlyVisibleIfLicense(),
            new Product(ILicenseManagerImpl.AustrianMapTelering, "P15" , "AustrianMap Telering", StringTable.mProduct_AustrianMap_Info,  "http://shop.example/wiki/index.php/Produkt_AustrianMap_Telering", BoundingBox.NoBoundingBox, ILicenseManagerImpl.AustrianMapTelering).enableNoPayment().enableOnlyVisibleIfLicense(),
            
            
            new Product(ILicenseManagerImpl.ContentIdApemap, "P01", "ape@map Pro", "Offline Karten mit Vorladen, alle Zoomstufen, 3D", "http://shop.example/wiki/index.php/Produkt_ape@map_Vollversion", BoundingBox.NoBoundingBox, null),
            
            new Product(ILicenseManagerImpl.ContentIdTourenService, "P05", "ape@map Tourenservice", "mehr als 70.000 Touren ","http://shop.example/wiki/index.php/Produkt_ape@map_Tourenservice", BoundingBox.NoBoundingBox, null),
            
            new Product(ILicenseManagerImpl.KompassOnlineMapAll, "P07", "Kompass Komplett", "Kompass Wanderkarte von Deutschland, Österreich, Nord-Italien", "http://shop.example/wiki/index.php/Produkt_Kompass_Karte_Komplett", BoundingBox.NoBoundingBox, ILicenseManagerImpl.KompassOnlineMapInternal), 
            new Product(ILicenseManagerImpl.KompassOnlineMapDE, "P08", "Kompass Deutschland", "Kompass Wanderkarte von Deutschland",  "http://shop.example/wiki/index.php/Produkt_Kompass_Karte_Deutschland", new BoundingBox(5.24f, 47.1f, 18, 55.0), ILicenseManagerImpl.KompassOnlineMapInternal), 
            new Product(ILicenseManagerImpl.KompassOnlineMapAT, "P09", "Kompass Österreich", "Kompass Wanderkarte von Österreich","http://shop.example/wiki/index.php/Produkt_Kompass_Karte_Österreich", new BoundingBox(9.249f, 46.328f, 18, 48.983f), ILicenseManagerImpl.KompassOnlineMapInternal), 
            new Product(ILicenseManagerImpl.KompassOnlineMapIT, "P10", "Kompass Nord-Italien", "Kompass Wanderkarte von Nord-Italien", "http://shop.example/wiki/index.php/Produkt_Kompass_Karte_Italien", new BoundingBox(6.718f, 43.373f, 18, 47.043f), ILicenseManagerImpl.KompassOnlineMapInternal),
            
            new Product(ILicenseManagerImpl.SwissMapNw,  "P11", StringTable.mProduct_SwissMap_NW,  StringTable.mProduct_SwissMap_NW_Info, "http://shop.example/wiki/index.php/Produkt_SwissMap_NW", new BoundingBox( 5, 46.78f, 8.32f, 48), ILicenseManagerImpl.SwissMapInternal), 
            new Product(ILicenseManagerImpl.SwissMapNe,  "P12", StringTable.mProduct_SwissMap_NE,  StringTable.mProduct_SwissMap_NE_Info, "http://shop.example/wiki/index.php/Produkt_SwissMap_NE", new BoundingBox(8.18f, 46.78f, 11, 48), ILicenseManagerImpl.SwissMapInternal), 
            new Product(ILicenseManagerImpl.SwissMapSe,  "P13", StringTable.mProduct_SwissMap_SE,  StringTable.mProduct_SwissMap_SE_Info, "http://shop.example/wiki/index.php/Produkt_SwissMap_SE", new BoundingBox(8.18f, 45, 11, 46.92f), ILicenseManagerImpl.SwissMapInternal), 
            new Product(ILicenseManagerImpl.SwissMapSw,  "P14", StringTable.mProduct_SwissMap_SW,  StringTable.mProduct_SwissMap_SW_Info, "http://shop.example/wiki/index.php/Produkt_SwissMap_SW", new BoundingBox(5, 45, 8.32f, 46.92f), ILicenseManagerImpl.SwissMapInternal),
            
            new Product(ILicenseManagerImpl.AustrianMap,  "P15", StringTable.mProduct_AustrianMap, StringTable.mProduct_AustrianMap_Info, "http://shop.example/wiki/index.php/Produkt_AustrianMap", BoundingBox.NoBoundingBox, ILicenseManagerImpl.AustrianMap),
            new Product(ILicenseManagerImpl.KompassKorsika,	"P16", StringTable.mProduct_KompassKorsika, StringTable.mProduct_KompassKorsika_Info, "http://shop.example/wiki/index.php/Produkt_Korsika", BoundingBox.NoBoundingBox, ILicenseManagerImpl.KompassKorsika), 
            new Product(ILicenseManagerImpl.KompassToscana, "P17", StringTable.mProduct_KompassToscana, StringTable.mProduct_KompassToscana_Info, "http://shop.example/wiki/index.php/Produkt_Toscana", BoundingBox.NoBoundingBox, ILicenseManagerImpl.KompassToscana), 
            new Product(ILicenseManagerImpl.KompassMadeira, "P18", StringTable.mProduct_KompassMadeira, StringTable.mProduct_KompassMadeira_Info, "http://shop.example/wiki/index.php/Produkt_Madeira", BoundingBox.NoBoundingBox, ILicenseManagerImpl.KompassMadeira)
            };
        }
        /// <summary>
        /// With visibleOnly true, returns a new array holding only entries whose isVisible() is
        /// true. With false, it returns the catalog array itself, so any change a caller makes to
        /// it changes the catalog.
        /// </summary>
        public virtual Product[] getProducts(bool visibleOnly)
        {
            if (visibleOnly)
            {
                VectorNS<Product> products = CollectionHelper.filter<Product>(CollectionHelper.toVectorArray<Product>(this.mProducts), new VisibleProductFilter());
                return products.toArray(new Product[products.size()]);
            }
            else
            {
                return this.mProducts;
            }
            
        }
        /// <summary>
        /// Returns the first catalog entry whose in-app id equals productId, or null. Entries whose
        /// isOnlyVisibleIfLicense() is true, and entries with no id, are skipped, so an id shared
        /// by such entries resolves to the remaining one.
        /// </summary>
        public virtual Product getProductById(string productId)
        {
            foreach (Product p in getProducts(false))
            {
                if(!p.isOnlyVisibleIfLicense() && p.mInAppPaymentProductId != null && p.mInAppPaymentProductId.Equals(productId))
                {
                    return p;
                }
            }
            return null;
        }
        /// <summary>
        /// Compares the hex form of each product's content id with contentId as an exact string and
        /// returns the first matching product's name. A null input or no match returns "".
        /// </summary>
        public virtual string getInfoStringFromContentId(string contentId)
        {
            if (contentId == null)
            {
                return "";
            }
            foreach (Product p in this.getProducts(false))
            {
                if (StringHelper.bytes2hex(p.mContentId).Equals(contentId))
                {
                    return p.mName;
                }
            }
            return "";
        }
        /// <summary>
        /// Returns the hex content id of the first product whose in-app id equals productId, or ""
        /// when none does.
        /// </summary>
        public virtual string getContentIdForProductId(string productId)
        {
            foreach (Product p in this.getProducts(false))
            {
                if (p.mInAppPaymentProductId.Equals(productId))
                {
                    return StringHelper.bytes2hex(p.mContentId);
                }
            }
            return "";
        }
        /// <summary>
        /// Builds a new ProductList each time and shows it right away; the old list is dropped from
        /// mProductList.
        /// </summary>
        public virtual void showProductList(ILicenseManager licMgr, ContentId[] contentIds, bool filterByLocation)
        {
            mProductList = new ProductList();
            mProductList.show(licMgr, contentIds, filterByLocation);
        }
        /// <summary>
        /// Among matching products, the loop keeps the last match unless a match has a null
        /// mConstrainBoundingBox, and then it stops there. Example: if entries 4 and 6 match and
        /// both have boxes, it returns 6. If entry 5 also matches with no box, it returns 5.
        /// contentId must not be null, since its Length is read, and that length is passed as the
        /// compare length.
        /// </summary>
        public virtual Product getProductFromContentId(byte[] contentId)
        {
            Product result = null;
            Product[] arrayOfProduct = getProducts(false);
            for (int i = 0; i < arrayOfProduct.Length; i++)
            {
                Product p = arrayOfProduct[i];
                if (StringHelper.Equals(contentId, p.mContentId, contentId.Length))
                {
                    result = p;
                    if (result.mConstrainBoundingBox == null)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts the hex string to bytes and uses the byte lookup, with the same match rules.
        /// </summary>
        public virtual Product getProductFromContentId(string contentId)
        {
            return getProductFromContentId(StringHelper.hex2bytes(contentId));
        }

        /// <summary>
        /// The body is empty, so a call changes nothing.
        /// </summary>
        public virtual void updateProductList()
        {
            
        }
        /// <summary>
        /// Returns the first product, in catalog order, for which doesLicenseFit accepts the
        /// license, or null.
        /// </summary>
        public virtual Product getProductForLicense(ILicense license)
        {
            Product[] products = getProducts(false);
            if (products != null)
            {
                for (int i = 0; i < products.Length; i++)
                {
                    Product p = products[i];
                    if (p.doesLicenseFit(license))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Passes a null filter to findLicenseMulti. If the result is null, products keep whatever
        /// license data they had before.
        /// </summary>
        public virtual void updateLicenseInfoInProducts(ILicenseManager licMgr)
        {
            ILicense[] licenses = licMgr.findLicenseMulti((IEntryFilter<ILicense>)null);
            if (licenses != null)
            {
                // Maps each license's natural id to the license. A later license with the same key
                // replaces an earlier one.
                Hashtable<string, ILicense> navByNaturalIdAndBoundingBox = new Hashtable<string, ILicense>();
                // Maps the natural id of an aliased content id to the license that refers to it,
                // so products reached only by alias can still be linked.
                Hashtable<string, ILicense> navByNaturalIdAndNotBoundingBox = new Hashtable<string, ILicense>();
                for (int i = 0; i < licenses.Length; i++)
                {
                    navByNaturalIdAndBoundingBox.put(Product.getUniqueNaturalIdForLicense(licenses[i]), licenses[i]);
                    ContentIdAndStatus aliasContentId = licMgr.findContentIdAndStatusByContentId(licenses[i].getContentId());
                    if ((aliasContentId != null) && (aliasContentId.getAliasedContentId() != null))
                    {
                        navByNaturalIdAndNotBoundingBox.put(Product.getUniqueNaturalIdForLicense(aliasContentId.getAliasedContentId().mContentId), licenses[i]);
                    }
                }
                Product[] products = getProducts(false);
                Hashtable<Long, Product> productsByGroupIdShort = new Hashtable<Long, Product>();
                for (int i = 0; i < products.Length; i++)
                {
                    Product p = products[i];
                    // First looks up the id that includes the bounding box, then falls back to the
                    // id without it. The field is always reassigned, so a product whose license is
                    // gone ends up with null.
                    p.mLicense = navByNaturalIdAndBoundingBox.get(p.getUniqueNaturalId(Product.IncludeBoundingBox));
                    if (p.mLicense == null)
                    {
                        p.mLicense = navByNaturalIdAndBoundingBox.get(p.getUniqueNaturalId(Product.DontIncludeBoundingBox));
                    }
                    p.mLicenseViaAlias = navByNaturalIdAndNotBoundingBox.get(p.getUniqueNaturalId(Product.DontIncludeBoundingBox));
                    // Only licenses with a positive group id are collected. If two products share
                    // a group id, the later product replaces the earlier one in the table.
                    if ((p.mLicense != null) && (p.mLicense.getGroupIdShort() > 0))
                    {
                        productsByGroupIdShort.put((Long)Long.valueOf(p.mLicense.getGroupIdShort()), p);
                    }
                }
                // The web lookup is outside the license assignment, so if it fails the mLicense
                // and mLicenseViaAlias values set above stay. The error is logged without any UI,
                // and no exception reaches the caller.
                try
                {
                    java.util.Collection<WebLicenseInfoDto> authVoucherInfo = WebLicenseInfoManager.Instance.getLicenseInfo(new WebLicenseInfoSearchDto(toGroupidsShort(productsByGroupIdShort)));
                    foreach(WebLicenseInfoDto info in authVoucherInfo)
                    {
                        Long lJava = (Long)Long.valueOf(info.getGroupIdShort());
                        // Only products that are still in the group table get info. Products that
                        // the response does not mention keep any mWebLicenseInfoDto they had
                        // before.
                        if(productsByGroupIdShort.containsKey(lJava))
                        {
                            productsByGroupIdShort.get(lJava).mWebLicenseInfoDto = info;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("getLicenseInfo for products failed! '" + System.ExceptionEx.getMessage(e) + "'", e);
                }
                
            }
        }
        /// <summary>
        /// Copies the table's keys into a long array in keySet iteration order. An empty table
        /// gives an empty array.
        /// </summary>
        public static long[] toGroupidsShort(Hashtable<Long, Product> productsByGroupIdShort)
        {
            long[] result = new long[productsByGroupIdShort.size()];
            int i = 0;
            foreach (Long l in productsByGroupIdShort.keySet())
            {
                result[i] = l.longValue();
                i++;
            }
            return result;
        }
        /// <summary>
        /// Creates the instance on first use, and with it a fresh catalog.
        /// </summary>
        public static ProductManager me()
        {
            if (ProductManager.Instance == null)
            {
                ProductManager.Instance = new ProductManager();
            }
            return ProductManager.Instance;
        }
        /// <summary>
        /// After this, the next me() builds a new catalog, and license data attached to the old
        /// Product objects is no longer reachable through me().
        /// </summary>
        public static void initStatic()
        {
            ProductManager.Instance = null;
        }
        
        /// <summary>
        /// Keeps catalog order and leaves out null products and products with no in-app id.
        /// Duplicate ids such as "P15" are kept. Matches are collected first because the result
        /// size is only known after the scan.
        /// </summary>
        public static string[] toProductIdsArray(Product[] products)
        {
            VectorNS arrayOfString = new VectorNS();
            for (int i = 0; i < products.Length; i++)
            {
                Product p = products[i];
                if ((p != null) && (p.mInAppPaymentProductId != null))
                {
                    arrayOfString.addElement(p);
                }
            }
            string[] arrayOfString1 = new string[arrayOfString.size()];
            for (int i1 = 0; i1 < arrayOfString1.Length; i1++)
            {
                arrayOfString1[i1] = ((Product)arrayOfString.elementAt(i1)).mInAppPaymentProductId;
            }
            return arrayOfString1;
        }
        internal ProductManager()
        {
            this.initMembers();
        }
		/// <summary>
		/// Products with a license are left out of the result. Unlicensed ones go into three
		/// groups, and the groups are joined in order: products matching contentIds and not ruled
		/// out by location, then matches whose box does not contain currentLocation, then
		/// non-matches. Each of the first two groups starts with a ProductSeparator heading, even
		/// when the group is empty. Example on a non-iPhone: A is licensed; B matches and is inside
		/// its box; C matches and is outside; D does not match. The result is [mActivate heading,
		/// B, empty heading, mCustomersBought heading, C, D].
		/// </summary>
		public static Product[] sortAndFilterProducts(Product[] products, ContentId[] contentIds, Coordinate currentLocation, bool onlyIncludeIncludeMapsToBuiy)
        {
            VectorNS mapForCurrentLocationVect = new VectorNS();
            VectorNS notMapForCurrentLocationVect = new VectorNS();
            VectorNS restVect = new VectorNS();
            ProductSeparator productSeparatorTermine = new ProductSeparator(StringTable.mActivate, "");
            mapForCurrentLocationVect.addElement(productSeparatorTermine);
            if(!Platform.Instance.isIphone())
            {
                notMapForCurrentLocationVect.addElement(new ProductSeparator("", ""));
            }
            notMapForCurrentLocationVect.addElement(new ProductSeparator(StringTable.mCustomersBought, ""));
            
            
            for (int i = 0; i < products.Length; i++)
            {
                Product p = products[i];
                
                bool matchesContentId = doesMatchAny(p.mReferencedContentId, contentIds);
                bool mapIsForCurrentLocationButHasNoLicense = false;
                if (p.mLicense == null)
                {
                    // Set only when the location is known, the product has a box, and the box does
                    // not contain the location. With no location or no box, a matching product
                    // stays in the first group.
                    if (currentLocation != null && p.mConstrainBoundingBox != null && !p.mConstrainBoundingBox.containsLocation(currentLocation))
                    {
                        mapIsForCurrentLocationButHasNoLicense = true;
                    }
                    if (matchesContentId)
                    {
                        if (!mapIsForCurrentLocationButHasNoLicense)
                        {
                            mapForCurrentLocationVect.addElement(p);
                        }
                        else
                        {
                            notMapForCurrentLocationVect.addElement(p);
                        }
                    }
                    else
                    {
                        restVect.addElement(p);
                    }

                }
            }
            for (int i = 0; i < notMapForCurrentLocationVect.size(); i++)
            {
                mapForCurrentLocationVect.addElement(notMapForCurrentLocationVect.elementAt(i));
            }
            for (int i = 0; i < restVect.size(); i++)
            {
                mapForCurrentLocationVect.addElement(restVect.elementAt(i));
            }
            // The cast also works for the headings, because ProductSeparator derives from Product.
            Product[] result = new Product[mapForCurrentLocationVect.size()];
            for (int i = 0; i < mapForCurrentLocationVect.size(); i++)
            {
                result[i] = (Product)mapForCurrentLocationVect.elementAt(i);
            }
            return result;
		}
        
		/// <summary>
		/// A null list gives false, and null entries are skipped. Each entry is compared from
		/// offset 0 over contentId.Length bytes, and the first hit returns true. contentId itself
		/// must be non-null.
		/// </summary>
		public static bool doesMatchAny(byte[] contentId, ContentId[] validcontentIds)
        {
            if (validcontentIds == null)
            {
                return false;
            }
            for (int i = 0; i < validcontentIds.Length; i++)
            {
                if ((validcontentIds[i] != null) && (StringHelper.Equals(contentId, 0, validcontentIds[i].mContentId, 0, contentId.Length)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Used by getProducts(true): it accepts exactly the entries whose isVisible() returns
        /// true.
        /// </summary>
        public class VisibleProductFilter : IEntryFilter<Product>
        {
            public VisibleProductFilter()
            {
            }

            public virtual bool shouldTakeEntry(Product entry)
            {
                return entry.isVisible();
            }
        }
	}
}
