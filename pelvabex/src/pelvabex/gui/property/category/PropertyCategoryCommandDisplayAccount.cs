/*
 * A category command that opens the account view for the application's account manager, ignoring
 * its arguments and returning null.
 */
using java.lang;
using shared.valderen.collection;
using shared.valderen.util;
using pelvabex.authentication.gui;
using pelvabex.apps.common;
using shared.valderen.appcmd;

namespace pelvabex.gui.property.category {
  public class PropertyCategoryCommandDisplayAccount : PropertyCategoryCommandBase {
    public PropertyCategoryCommandDisplayAccount(PropertyCategory category) : base(category) {
    }
    public override object execute(AppCommandExecutionContext context,IAppCommand cmd) {
      AccountView.showAccountView(Application.getInstance().getAccouterManager());
      return null;
    }

  }
}
