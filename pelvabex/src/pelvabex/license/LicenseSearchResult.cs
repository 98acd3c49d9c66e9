/*
 * Pairs a content id with the licenses found for it. doesContentIdMatch treats two null ids as a
 * match and a single null as a mismatch.
 */
using System;
using shared.valderen.license;
using shared.valderen.util;

namespace pelvabex.license
{

public class LicenseSearchResult : java.lang.ObjectJava
{
		public byte[] contentId;
		public ILicense[] licenses;

		public LicenseSearchResult(byte[] contentId, ILicense[] licenses) {
			this.contentId = contentId;
			this.licenses = licenses;
		}

		public virtual bool doesContentIdMatch(byte[] contentId) {
			if (contentId == null && this.contentId == null) {
				return true;
			}
			if (contentId == null || this.contentId == null) {
				return false;
			}
			// Both ids are non-null here, and the comparison uses the argument's length.
			return StringHelper.Equals(contentId, this.contentId, contentId.Length);
		}

		public virtual ILicense[] getLicenses() {
			return licenses;
		}
}

}
