/*
 * Turns a WebLicenseInfoDto into three localized lines: the group code, the activation count as
 * current of maximum, and the activation end date. The lines are returned either as an array or
 * joined with blank lines.
 */
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.web.dto;

namespace pelvabex.license
{
public class WebLicenseInfoUtil : java.lang.ObjectJava
{
		public const string LINK_TO_LICENSE_SYSTEM_INFO = "http://maps.example/wiki/index.php/Erkl%C3%A4rung_des_Lizenzsystem";

		internal WebLicenseInfoUtil() {
		}

		public static string[] toWebLicenseInfoStrings(WebLicenseInfoDto cur) {
			// maxBindDuration is scaled as days to milliseconds in long arithmetic so the product
			// can't overflow an int. For example, 30 days add 2,592,000,000 ms to the first bind
			// time.
			java.util.Date oldestDate = new java.util.Date(cur.getFirstBindTimeStamp() + (long)cur.getMaxBindDuration() * 24L * 3600L * 1000L);
			string one = StringHelper.replaceVariables(StringTable.mWebLicenseInfo_YourCode, "" + cur.getGroupIdShort());
			string two = StringHelper.replaceVariables(StringTable.mWebLicenseInfo_ActivationCount, (""+cur.getCurBindCount()) , ("" + cur.getMaxBindCount()));
			string tree = StringHelper.replaceVariables(StringTable.mWebLicenseInfo_ActivationEndDate, DateHelper.date2stringYear(oldestDate));
			return new string[] { one, two, tree };
		}

		public static java.lang.StringBuffer toWebLicenseInfoString(WebLicenseInfoDto cur) {
			java.lang.StringBuffer licInfo = new java.lang.StringBuffer();
			foreach (string cur2 in toWebLicenseInfoStrings(cur))
			{
				licInfo.append(cur2);
				// Every entry, including the last, ends with two newlines.
				licInfo.append("\n\n");
			}
			return licInfo;
		}
}

}
