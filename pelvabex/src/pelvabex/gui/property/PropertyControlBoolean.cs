/*
 * Edits a boolean property as a popup over StringTable.mBooleanChoices. Index 0 stands for the
 * stored string "true" and index 1 for "false". Reset and info commands come from
 * PropertyContextHolder, and every selection change is written back through the manager.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using java.io;
using shared.valderen.util;
using shared.valderen.throttle;
using pelvabex.apps.common;
using pelvabex.color;
using pelvabex.license;
using shared.valderen.lang;
using pelvabex.authentication;
using pelvabex.util;
using pelvabex.gui.util;

namespace pelvabex.gui.property {
  public class PropertyControlBoolean : ChoiceGroup, ItemCommandListener, IItemChanged {
    public PropertyContextHolder mBase;


    public PropertyControlBoolean(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) : base(name,ChoiceGroup.POPUP,StringTable.mBooleanChoices,null) {
      mBase = new PropertyContextHolder(target,type_info,property_name,name,value);

      if(value.Equals("true")) {
        // Only the exact string "true" selects index 0; any other stored value selects index 1.
        setSelectedIndex(0,true);
      } else {
        setSelectedIndex(1,true);
      }

      setItemCommandListener(this);
      // true suppresses the built-in reset command for this control.
      mBase.addCommands(this,true);
    }

    public virtual void commandAction(Command c,Item item) {
      mBase.processCommand(c,item);
    }
    public virtual void changed() {
      // Maps the selection back, so index 0 stores "true" and index 1 stores "false".
      string value = getSelectedIndex() == 0 ? "true" : "false";
      try {
        mBase.requestNotifyPropertyChanged(value);
        PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName,value);
      } catch(Exception e) {
        Log.logError(StringTable.mError_0048,new string[]{mBase.mPropertyName,value} ,e);
      }
    }
  }
}
