/*
 * A category command that opens a SoundListView over all sounds from SoundManager.me, ignoring its
 * arguments and returning null.
 */
using java.lang;
using shared.valderen.appcmd;
using shared.valderen.collection;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.sound;

namespace pelvabex.gui.property.category {
  public class PropertyCategoryCommandDisplaySounds : PropertyCategoryCommandBase {
    public PropertyCategoryCommandDisplaySounds(PropertyCategory category) : base(category) {
    }
    public override object execute(AppCommandExecutionContext context,IAppCommand cmd) {
      new SoundListView(SoundManager.me.getAllSounds()).showDisplayable(null);

      return null;
    }


  }
}
