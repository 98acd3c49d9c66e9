/*
 * Defines one shared command per settings category and getAll, which lists them. Most categories
 * open a plain property form, while licences, account and sounds use their own command classes.
 * Every field is a static created at type initialization, so each category command exists once for
 * the whole app.
 */
using java.lang;
using shared.valderen.appcmd;
using shared.valderen.util;
using pelvabex.sound;

namespace pelvabex.gui.property.category {
  public class PropertyCategoryCommands : ObjectJava {
    /// <summary>
    /// getAll reads these fields on each call, so it returns whatever instances they currently
    /// hold.
    /// </summary>
    public static PropertyCategoryCommandBase LICENSES = new PropertyCategoryCommandDisplayLicenses(PropertyCategory.LICENSES);
    public static PropertyCategoryCommandBase ACCOUNT = new PropertyCategoryCommandDisplayAccount(PropertyCategory.ACCOUNT);
    public static PropertyCategoryCommandBase MAP = new PropertyCategoryCommandDisplayProperties(PropertyCategory.MAP);
    public static PropertyCategoryCommandBase TRACK = new PropertyCategoryCommandDisplayProperties(PropertyCategory.TRACK);
    public static PropertyCategoryCommandBase WAYPOINT = new PropertyCategoryCommandDisplayProperties(PropertyCategory.WAYPOINT);
    public static PropertyCategoryCommandBase GPS = new PropertyCategoryCommandDisplayProperties(PropertyCategory.GPS);
    public static PropertyCategoryCommandBase G3D = new PropertyCategoryCommandDisplayProperties(PropertyCategory.G3D);
    public static PropertyCategoryCommandBase DISK = new PropertyCategoryCommandDisplayProperties(PropertyCategory.DISK);
    public static PropertyCategoryCommandBase NMS = new PropertyCategoryCommandDisplayProperties(PropertyCategory.NMS);
    public static PropertyCategoryCommandBase SOUNDS = new PropertyCategoryCommandDisplaySounds(PropertyCategory.SOUNDS);
    public static PropertyCategoryCommandBase GUI = new PropertyCategoryCommandDisplayProperties(PropertyCategory.GUI);
    public static PropertyCategoryCommandBase STATISTIC = new PropertyCategoryCommandDisplayProperties(PropertyCategory.STATISTIC);

    /// <summary>
    /// This order sets the order of entries in the settings list. A new array is returned on each
    /// call, but it holds the same shared command instances.
    /// </summary>
    public static PropertyCategoryCommandBase[] getAll() {
      // This array has twelve entries, each category once; a new category command must be added
      // both as a field and here to show up.
      return new PropertyCategoryCommandBase[]{LICENSES,ACCOUNT,MAP,TRACK,WAYPOINT,GPS,G3D,DISK,NMS,SOUNDS,GUI,STATISTIC};
    }
  }
}
