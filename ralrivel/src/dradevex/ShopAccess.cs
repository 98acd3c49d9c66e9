/*
 * Sends the user to the shop in the default browser. orderProduct builds an add-to-cart URL from
 * the ApemapCom host, the product's numeric id and a quantity, then opens it with ShellExecute;
 * registerApemap orders one copy of the software.
 */
using System;
using dradevex.common;


namespace dradevex{
	public class ShopAccess
	{
		/// <summary>
		/// These numeric values go directly into the products_id query parameter.
		/// </summary>
		public enum Products{ApemapSoftware = 2, 
                             ApemapKompassMap = 3, 
                             ApemapBundle = 4};


		public static void registerApemap()
		{
			orderProduct(Products.ApemapSoftware, 1);
		}


        public static void orderProduct(Products product, int quantity)
        {
            string querySting = String.Format("http://{0}/shop3/index.php?action=add_product&products_id={1}&external_qty={2}",
                                              ApplicationContext.me().ApemapCom, 
                                              (int)product,
                                              quantity);

            int ret = (int)WinApi.ShellExecute(IntPtr.Zero, "open", querySting, null, null, WinApi.SW_SHOWNORMAL);
            // ShellExecute returns a value above 32 on success, so 32 or less means failure and is
            // logged with the URL.
            if(ret <= 32)
                Log.logErrorUi("Öffnen von \"" + querySting + "\" fehlgeschlagen!");
        }

	}



}
