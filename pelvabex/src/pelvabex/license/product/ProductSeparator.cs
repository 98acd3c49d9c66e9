/*
 * Product with only a name and description, used as a list heading.
 */
namespace pelvabex.license.product
{
    public class ProductSeparator : Product
    {
        public ProductSeparator(string name, string desc) : base(null, null, name, desc, "", null, null)
        {
        }
    }
}
