/*
 * Holds the id, price, title and description of one purchasable product as four public string
 * fields, which the constructor fills in from its arguments.
 */
using java.lang;

namespace pelvabex.license.paymentapp
{
public class AppPaymentProduct : java.lang.ObjectJava
{
    public string mProductId;
    public string mPrice;
    public string mTitle;
    public string mDescription;
    public AppPaymentProduct(string id, string price, string title, string description)
    {
        mProductId = id;
        mPrice = price;
        mTitle = title;
        mDescription = description;
    }
}
} // package pelvabex.license.paymentapp
