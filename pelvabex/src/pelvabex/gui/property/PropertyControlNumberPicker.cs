/*
 * Edits a property whose validator defines a numeric range, using a NumberSelectItem over that
 * range. Changes are stored as decimal strings after the listener has been notified.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.gui.number;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.throttle;
using pelvabex.util;
using pelvabex.gui.util;

namespace pelvabex.gui.property {
  public class PropertyControlNumberPicker : NumberSelectItem, ItemCommandListener, IItemChanged {
    public PropertyContextHolder mBase;

    /// <summary>
    /// The base starts at 0, and setValue(value) then applies the stored string.
    /// </summary>
    public PropertyControlNumberPicker(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) : base(name,type_info.getValidator().getRangeDefinition(),0) {
      setValue(value);

      mBase = new PropertyContextHolder(target,type_info,property_name,name,value);
      mBase.addCommands(this,true);
    }

    public override void commandAction(Command c,Item item) {
      base.commandAction(c,item);

      mBase.processCommand(c,item);
    }
    public virtual void changed() {
      // The integer is turned into its decimal text; for example, 15 is stored as "15".
      string value = getValue()+"";
      try {
        mBase.requestNotifyPropertyChanged(value);
        PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName,value);
      } catch(Exception e) {
        Log.logError(StringTable.mError_0048,new string[]{mBase.mPropertyName,value} ,e);
      }
    }
  }
}
