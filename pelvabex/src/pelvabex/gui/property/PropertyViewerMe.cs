/*
 * Shows the top-level properties list, built from all property category commands plus optional
 * dynamic menu items. Selecting an entry passes it and this list, which implements
 * IPropertyListenerEx, to ListItemHelper.requestExecuteListItem. propertyChanged records whether
 * any property of a restart-requiring type has changed. When the list is hidden, that flag
 * triggers a single notice and is then cleared.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using java.io;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.mainmenu;
using pelvabex.apps.common;
using pelvabex.color;
using pelvabex.license;
using pelvabex.gui.property.category;
using shared.valderen.lang;
using pelvabex.util;
namespace pelvabex.gui.property {
//###########################################################################
//PropertyViewerMe
//###########################################################################
  public class PropertyViewerMe : RichList, IPropertyListenerEx, CommandListener {
    public static Command CMD_BACK = GuiMaster.BACK_CMD;
    public bool mPropertyRequiresRestart;
    /// <summary>
    /// Static and shared by every instance: initStatic sets it to null, getDynamicElements
    /// recreates it on demand, and initPropertyType skips it while it is null.
    /// </summary>
    public static MenuItems dynamicItems = new MenuItems();

    public PropertyViewerMe() : base(StringTable.mProperties,1) {
      addCommand(CMD_BACK);
      setCommandListener(this);

      initPropertyType();
    }


    public static ISubMenu getDynamicElements() {
      if(dynamicItems == null) {
        dynamicItems = new MenuItems();
      }
      return dynamicItems;
    }

    /// <summary>
    /// The flag is set only for a non-null new value on a FLAG_REQUIRES_RESTART type that differs
    /// from the old value. For example, "5" to "5" leaves it unchanged, while a reset (null to "")
    /// sets it. Exceptions are swallowed.
    /// </summary>
    public virtual void propertyChanged(string prop_name,string old_value,string new_value) {
      try {
        PropertyTypeInfo prop = PropertyManagerMe.getInstance().getPropertyTypeInfo(prop_name);

        if(new_value != null && prop != null && (prop.mFlags & PropertyTypeInfo.FLAG_REQUIRES_RESTART) != 0 && !new_value.Equals(old_value)) {
          mPropertyRequiresRestart = true;
        }
      } catch(Exception) {
      }
    }

    public static void initStatic() {
      dynamicItems = null;
    }

    public virtual void initPropertyManager() {
      initPropertyType();
    }
    public virtual void initPropertyType() {
      // Clears the list before rendering so that a repeated call rebuilds it instead of appending
      // duplicates.
      deleteAll();
      ListItemHelper.renderToList(this,PropertyCategoryCommands.getAll());

      if(dynamicItems != null) {
        dynamicItems.apply(this);
      }
    }
    public virtual void commandAction(Command c,Displayable dis) {
      if(c == CMD_BACK) {
        hide();
        return;
      }
      // Any command other than back executes the selected list item.
      ListItemHelper.requestExecuteListItem(getItem(getSelectedIndex()),this);
    }

    public virtual void showDisplayable() {
      showDisplayable(null);
    }
    public virtual void hide() {
      hideDisplayable();

      // The notice appears after the list is hidden, and clearing the flag stops it from appearing
      // again on the next hide.
      if(mPropertyRequiresRestart) {
        AlertBox.showInfoOk(StringTable.mQuestion,StringTable.mPropertyRequiresRestart);
        mPropertyRequiresRestart = false;
      }
    }
  }
}
