/*
 * Edits a property whose validator lists allowed values, shown as a popup over those values. The
 * constructor maps the stored value to an index with value2idx. changed maps the selection back to
 * a string and stores it after notifying the listener.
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
  public class PropertyControlChoice : ChoiceGroup, ItemCommandListener, IItemChanged {
    public PropertyContextHolder mBase;
    public PropertyValidator mValidator;


    public PropertyControlChoice(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) : base(name,ChoiceGroup.POPUP,type_info.getValidator().getAllowedValues(),null) {
      mValidator = type_info.getValidator();

      mBase = new PropertyContextHolder(target,type_info,property_name,name,value);

      // If value2idx throws, the failure is logged with the index still 0, and the ChoiceGroup
      // keeps its default selection.
      int selected_idx = 0;
      try {
        selected_idx = mValidator.value2idx(value);
        setSelectedIndex(selected_idx,true);

      } catch(Exception e) {
        Log.logErrorNoUi("PropertyInit failed! property_name=\""+property_name+"\" name=\""+name+"\" value=\""+value+"\" selected_idx="+selected_idx,e);
      }

      setItemCommandListener(this);
      mBase.addCommands(this,true);
    }

    public virtual void commandAction(Command c,Item item) {
      mBase.processCommand(c,item);
    }
    public virtual void changed() {
      string value;
      int index = getSelectedIndex();
      // Float properties store idx2value of the index, while other types store the displayed label
      // itself. For example, selecting index 2 of a string property stores getAllowedValues()[2].
      if(mBase.mTypeInfo.mType == PropertyTypeInfo.TYPE_FLOAT) {
        value = mValidator.idx2value(index);
      } else{
        value = mValidator.getAllowedValues()[index];
      }

      try {
        mBase.requestNotifyPropertyChanged(value);
        PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName,value);
      } catch(Exception e) {
        Log.logError(StringTable.mError_0048,new string[]{mBase.mPropertyName,value} ,e);
      }
    }
  }
}
