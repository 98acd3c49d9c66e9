/*
 * Turns a settings category into a hidden app command whose help info comes from the category;
 * subclasses add execute to decide what opening the entry does.
 */
using java.lang;
using shared.valderen.collection;
using shared.valderen.util;
using pelvabex.apps.common;
using shared.valderen.appcmd;

namespace pelvabex.gui.property.category {
  /// <summary>
  /// Base for a category entry; categories marked Android-only cannot run on other platforms.
  /// </summary>
  public abstract class PropertyCategoryCommandBase : AppCommand {
    public PropertyCategory category;
    public bool androidOnly;

    /// <summary>
    /// canExecute reads this copied flag, not the category, so the Android check is fixed at
    /// construction.
    /// </summary>
    protected PropertyCategoryCommandBase(PropertyCategory category) : base(category.getHelpInfo(),AppCommandVisibility.Hidden) {
      this.androidOnly = category.isAndroidOnly();
      this.category = category;
    }

    public override bool canExecute() {
      if(androidOnly && !valderen.platform.Platform.Instance.isAndroid()) {
        return false;
      }
      return true;
    }
    public virtual PropertyCategory getCategory() {
      return this.category;
    }


  }
}
