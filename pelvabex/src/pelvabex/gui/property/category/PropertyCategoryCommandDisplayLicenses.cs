/*
 * Settings entry for licences whose execute ignores both the context and the command argument and
 * only shows the product list.
 */
using java.lang;
using shared.valderen.collection;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.appcmd;
using pelvabex.license;
using pelvabex.license.product;

namespace pelvabex.gui.property.category {
  /// <summary>
  /// Opens the product and licence list instead of a property form.
  /// </summary>
  public class PropertyCategoryCommandDisplayLicenses : PropertyCategoryCommandBase {
    public PropertyCategoryCommandDisplayLicenses(PropertyCategory category) : base(category) {
    }
    public override object execute(AppCommandExecutionContext context,IAppCommand cmd) {
      ProductManager.me().showProductList(LicenseManager.me(),null,false);
      // Returns null, the same result the property-form command gives.
      return null;
    }

  }
}
