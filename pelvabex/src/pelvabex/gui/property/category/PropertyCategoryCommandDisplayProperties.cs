/*
 * A category command that opens a PropertyCategoryView for its category, titled with its help info
 * name. The execution context becomes the change listener when it implements IPropertyListenerEx;
 * otherwise there is no listener.
 */
using java.lang;
using shared.valderen.collection;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.appcmd;

namespace pelvabex.gui.property.category {
  public class PropertyCategoryCommandDisplayProperties : PropertyCategoryCommandBase {
    public PropertyCategoryCommandDisplayProperties(PropertyCategory category) : base(category) {
    }
    public override object execute(AppCommandExecutionContext context,IAppCommand cmd) {
      PropertyCategoryView.showProperties(context.getContext() is IPropertyListenerEx ? (IPropertyListenerEx)context.getContext() : null,getHelpInfo().getName(),getCategory());

      return null;
    }

  }
}
