/*
 * Describes a purchasable product and ties it to a license, a payment product id and per-product
 * resources. Each product has a natural id built from hex-encoded content id bytes plus an
 * optional serialized bounding box. Licenses are matched to products by comparing natural ids. The
 * chained enable methods set the visibility and payment flags after construction. The description
 * text and image are read as named resources under the lowercased payment product id.
 */
using System;

namespace pelvabex.license.product
{
    using java.lang;
    using java.io;
    using javax.microedition.lcdui;
    
    using shared.valderen.license;
    using shared.valderen.location;
    using shared.valderen.license.paymentapp;
    using shared.valderen.web.dto;
    using shared.valderen.util;


public  class Product : ObjectJava
{
    
    public byte[] mContentId;
    /// <summary>
    /// Content id that natural ids are built from; it falls back to mContentId when no separate
    /// reference is given.
    /// </summary>
    public byte[] mReferencedContentId;
    public string mInAppPaymentProductId;
    public string mName;
    public string mDescription;
    public string mDescriptionLong;
    public string mInfoUrl;
    public BoundingBox mConstrainBoundingBox;
    public ILicense mLicense;
    public WebLicenseInfoDto mWebLicenseInfoDto;
    public ILicense mLicenseViaAlias;
    public AppPaymentProduct mPaymentProduct;
    public bool mOnlyVisibleIfLicense;
    public bool mNoPayment;
    
    /// <summary>
    /// Either ContentIdAndStatus may be null, leaving the matching byte field null.
    /// </summary>
    public Product(ContentIdAndStatus contentId, string inAppPaymentId,
                   string name, string description, string infoUrl,
                   BoundingBox contraintBoundingBox, ContentIdAndStatus referencedContentId)
    {
        if (contentId != null)
        {
            mContentId = contentId.mContentId;
        }
        mInAppPaymentProductId = inAppPaymentId;
        mName = name;
        mDescription = description;
        mInfoUrl = infoUrl;
        mConstrainBoundingBox = contraintBoundingBox;
        if (referencedContentId != null)
        {
            mReferencedContentId = referencedContentId.mContentId;
            // Returning here keeps the explicit reference from being overwritten by the fallback
            // below.
            return;
        }
        if (contentId != null)
        {
            mReferencedContentId = contentId.mContentId;
        }
    }
    
    public static string NoDescription = "";
    public static bool IncludeBoundingBox = true;
    public static bool DontIncludeBoundingBox = false;
    
    public virtual Product enableOnlyVisibleIfLicense()
    {
        mOnlyVisibleIfLicense = true;
        return this;
    }
    
    public virtual bool isVisible()
    {
        // Hidden only when the license-only flag is set and no direct license is attached;
        // mLicenseViaAlias does not count.
        return !mOnlyVisibleIfLicense || mLicense != null;
    }
    
    public virtual bool isOnlyVisibleIfLicense()
    {
        return mOnlyVisibleIfLicense;
    }
    
    public virtual Product enableNoPayment()
    {
        mNoPayment = true;
        return this;
    }
    
    public virtual bool isNoPayment()
    {
        return mNoPayment;
    }
    
    /// <summary>
    /// The flag is meant to be passed as IncludeBoundingBox or DontIncludeBoundingBox. A null
    /// constraint box gives the same result as leaving it out.
    /// </summary>
    public virtual string getUniqueNaturalId(bool includeBox)
    {
        if (includeBox)
        {
            return composeNaturalId(mReferencedContentId, mConstrainBoundingBox);
        }
        return composeNaturalId(mReferencedContentId, null);
    }
    
    /// <summary>
    /// A direct license takes precedence over one found through an alias.
    /// </summary>
    public virtual ILicense getLicense()
    {
        if (mLicense != null)
        {
            return mLicense;
        }
        if (mLicenseViaAlias != null)
        {
            return mLicenseViaAlias;
        }
        return null;
    }
    
    /// <summary>
    /// Same as for Product, should include bounding box.
    /// </summary>
    public static string getUniqueNaturalIdForLicense(ILicense license)
    {
        BoundingBox boundingBox = null;
        try
        {
            // If reading the box throws, the id is composed as if the license had no box.
            boundingBox = license.getBoundingBox();
        }
        catch (System.Exception)
        {
        }
        return composeNaturalId(license.getContentId(), boundingBox);
    }
    /// <summary>
    /// Same as for product, should not include bounding box.
    /// </summary>
    public static string getUniqueNaturalIdForLicense(byte[] contentId)
    {
        return composeNaturalId(contentId, null);
    }
    
    /// <summary>
    /// Compares the license's content id and box with this product's referenced id and box. Unlike
    /// the static overload, an exception from getBoundingBox propagates here.
    /// </summary>
    public virtual bool doesLicenseFit(ILicense license)
    {
        string idForLicense = composeNaturalId(license.getContentId(), license.getBoundingBox());
        string uniqueNaturalId = getUniqueNaturalId(true);
        return uniqueNaturalId.Equals(idForLicense);
    }
    
    public static string composeNaturalId(byte[] contentId, BoundingBox boundingBoxConstraint)
    {
        // The hex of the content id is always followed by an underscore. With no box the id ends
        // in that underscore, so ids with and without a box differ.
        return StringHelper.bytes2hex(contentId) + "_" + (boundingBoxConstraint != null ? boundingBoxConstraint.serializeToString() : "");
    }
    
    public virtual string getDescriptionLong()
    {
        try
        {
            byte[] productResource = getProductResource("info.txt");
            // Any failure, including a missing resource or a null payment id, yields an empty
            // string.
            return StringJava.createString(productResource, "ISO-8859-1");
        }
        catch (System.Exception)
        {
        }
        return "";
    }
    
    public virtual Image getImage()
    {
        try
        {
            byte[] productResource = getProductResource("image.png");
            // A missing resource or an image decoding failure both give null.
            if (productResource != null)
            {
                return Image.createImage(new ByteArrayInputStream(productResource));
            }
        }
        catch (System.Exception)
        {
        }
        return null;
    }
    
    public virtual byte[] getProductResource(string contentName)
    {
        // The lowercased payment id selects the resource folder; a null id throws here.
        return valderen.resource.ResourceHelper.getProductResource(mInAppPaymentProductId.ToLower(), contentName);
    }
    
}

}
