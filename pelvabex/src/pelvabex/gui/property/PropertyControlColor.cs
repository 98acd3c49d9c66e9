/*
 * Edits a colour property stored as a hex string. The initial colour comes from
 * ColorManager.findByHexString, and each change is written back as getColorHex after notifying the
 * listener.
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
  public class PropertyControlColor : ColorItem, IItemChanged {
    public PropertyContextHolder mBase;


    public PropertyControlColor(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) : base(name,null) {
      setColor(ColorManager.getInstance().findByHexString(value));

      mBase = new PropertyContextHolder(target,type_info,property_name,name,value);
      mBase.addCommands(this,true);
    }

    /// <summary>
    /// The ColorItem base handles its own commands first, then the holder handles reset and info.
    /// </summary>
    public override void commandAction(Command c,Item item) {
      base.commandAction(c,item);
      mBase.processCommand(c,item);
    }
    /// <summary>
    /// Notifies first, because the holder reads the old value from the manager before setProperty
    /// replaces it.
    /// </summary>
    public virtual void changed() {
      string value = getColor().getColorHex();
      try {
        mBase.requestNotifyPropertyChanged(value);
        PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName,value);
      } catch(Exception e) {
        Log.logError(StringTable.mError_0048,new string[]{mBase.mPropertyName,value} ,e);
      }
    }
  }
}
