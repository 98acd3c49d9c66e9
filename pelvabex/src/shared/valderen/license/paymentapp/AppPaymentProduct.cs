/*
 * Holds one purchasable product as four plain strings, with no checks. The price stays text, so no
 * parsing or currency arithmetic happens here.
 */
using System;
using shared.valderen.util;

namespace shared.valderen.license.paymentapp
{ 
	public class AppPaymentProduct : java.lang.ObjectJava
	{
		public String mProductId;
		public String mPrice;
		public String mTitle;
		public String mDescription;
		
		public AppPaymentProduct(String id, String price, String title, String description)
		{
			this.mProductId = id;
			this.mPrice = price;
			this.mTitle = title;
			this.mDescription = description;
		}
	} 
}
