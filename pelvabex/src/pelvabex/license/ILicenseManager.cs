using shared.valderen.license;
using shared.valderen.web;
using pelvabex.license.payment;

namespace pelvabex.license {
    /// <summary>
    /// Looks up licences and runs licence dialogs.
    /// </summary>
    public interface ILicenseManager {

        bool isApemapLicense();

        /// <summary>
        /// A single content id can have several licences.
        /// </summary>
        ILicense[] findLicenseMulti(byte[] content_id);

        /// <summary>
        /// The licences the filter takes; a null filter takes all.
        /// </summary>
        ILicense[] findLicenseMulti(shared.valderen.collection.IEntryFilter<ILicense> filter);

        /// <summary>
        /// Checks and stores a licence; null when it is not valid (resultInfo says why).
        /// </summary>
        IWebLicense addLicense(byte[] data, AddLicenseResultInfo resultInfo);

        ContentIdAndStatus findContentIdAndStatusByContentId(byte[] contentId);

        void showLicDialog();

        void resetLicenseStatus();

        void requestLicenseForContentUiYesNo(string info, ContentIdAndStatus content);

        void showProductsForContentId(ContentIdAndStatus content);
    }
}
