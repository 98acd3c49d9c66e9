/*
 * Offers buyLicense, which returns false for every content id and does nothing else.
 */
using shared.valderen.license;
using shared.valderen.util;
using shared.valderen.web.dto;

namespace pelvabex.license
{
public class LicenseProvider : java.lang.ObjectJava
{
		public virtual bool buyLicense(byte[] content_id) {
			return false;
		}
}

}
