/*
 * Decides whether two licenses count as the same: content ids must match, and bounding boxes must
 * either both be absent or be equal within a small tolerance.
 */
using System;
using shared.valderen.license;
using shared.valderen.util;
using pelvabex.license;
using pelvabex.license.product;

namespace pelvabex.license
{
	/// <summary>
	/// centralize policy how to compare licenses to products
	/// </summary>
	public class LicenseComparePolicy : java.lang.ObjectJava
	{
		
		static public bool areLicensesEqual(shared.valderen.license.ILicense lic1, shared.valderen.license.ILicense lic2)
		{
			// The first license's content id length is passed as the compare length.
			if (!StringHelper.Equals(lic1.getContentId(), lic2.getContentId(), lic1.getContentId().Length))
				return false;

			if (lic1.getBoundingBox() != null && lic2.getBoundingBox() != null)
			{
				float eps = 0.00001f;
				if (!(lic1.getBoundingBox()).equalsBox(lic2.getBoundingBox(), eps))
					return false;
			}
			else if (lic1.getBoundingBox() != null || lic2.getBoundingBox() != null)
				return false;
			
			return true;
		}
	}
}
