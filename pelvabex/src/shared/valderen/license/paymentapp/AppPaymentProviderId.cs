/*
 * Defines a fixed set of payment provider ids as static instances. Each instance registers itself
 * under its lower-cased name in a shared table, so fromName can map a stored string back to that
 * same instance. Shop is the only one created with mCanPay false.
 */
using System;
using System.Collections;
using shared.valderen.util;

namespace shared.valderen.license.paymentapp
{ 
	public class AppPaymentProviderId : java.lang.ObjectJava
	{
		/// <summary>
		/// This table must stay declared above the instances. Static initializers run in textual
		/// order, and each constructor puts itself into this table, which would otherwise still be
		/// null at that point.
		/// </summary>
		public static java.util.Hashtable mProviderIdsByName = new java.util.Hashtable();
		
		public static AppPaymentProviderId Android = new AppPaymentProviderId("android", true);
		public static AppPaymentProviderId Samsung = new AppPaymentProviderId("samsung", true);
		public static AppPaymentProviderId Amazon = new AppPaymentProviderId("amazon", true);
		public static AppPaymentProviderId iPhone = new AppPaymentProviderId("iphone", true);
		
		public static AppPaymentProviderId Shop = new AppPaymentProviderId("shop", false);

		public String mName;
		public bool mCanPay;
		
		internal AppPaymentProviderId(String name, bool canPay)
		{
			this.mName = name;
			this.mCanPay = canPay;
			
			mProviderIdsByName.put(this.mName.ToLower(), this);
		}
		
		public virtual String getName()
		{
			return this.mName;
		}
		
		public virtual bool getCanPay()
		{
			return this.mCanPay;
		}
		
		/// <summary>
		/// Lower-cases the input the same way the constructor does, so "Amazon" and "amazon" both
		/// find the Amazon instance. A null name returns null before the table is touched.
		/// </summary>
		public static AppPaymentProviderId fromName(String name)
		{
			if (name == null)
				return null;
			
			return (AppPaymentProviderId) mProviderIdsByName.get(name.ToLower());
		}
		
	} 
}
