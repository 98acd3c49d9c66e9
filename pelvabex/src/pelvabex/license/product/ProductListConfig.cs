/*
 * Holds a single static switch, false by default, for asking before payment starts.
 */
using java.lang;
using pelvabex.util;
using javax.microedition.lcdui;
using pelvabex.gui;

namespace pelvabex.license.product {
    public class ProductListConfig : ObjectJava {
        public static bool AskBeforeStartingPayment = false;
    }
}
