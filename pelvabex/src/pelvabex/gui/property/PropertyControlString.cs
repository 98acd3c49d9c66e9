/*
 * Edits a property as a text field of up to 999 characters. The field is uneditable when the type
 * has FLAG_READ_ONLY, and float types are limited to decimal input. Each change starts a
 * SaveStringValueThread. That thread reads the field's text, stores it only if it is non-empty and
 * passes the type's validate, and notifies the listener before storing. This is the only control
 * that allows the built-in reset command.
 */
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
  public class PropertyControlString : TextField, ItemCommandListener, IItemChanged {
    public  PropertyContextHolder mBase;

    /// <summary>
    /// Read-only types get UNEDITABLE and all other types get ANY as the initial constraints.
    /// </summary>
    public PropertyControlString(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) : base(name,value,999,(type_info.mFlags & PropertyTypeInfo.FLAG_READ_ONLY) != 0 ? TextField.UNEDITABLE : TextField.ANY) {
      mBase = new PropertyContextHolder(target,type_info,property_name,name,value);

      setItemCommandListener(this);
      if(type_info != null && type_info.mType == PropertyTypeInfo.TYPE_FLOAT) {
        // Replaces ANY with DECIMAL but keeps an UNEDITABLE bit; for example, a read-only float
        // ends up as DECIMAL | UNEDITABLE.
        setConstraints(TextField.DECIMAL | (getConstraints() & TextField.UNEDITABLE));
      }
      // false allows the built-in reset unless the type has FLAG_NO_DELETE or an external reset.
      mBase.addCommands(this,false);
    }

    public virtual void commandAction(Command c,Item item) {
      mBase.processCommand(c,item);
    }
    public virtual void changed() {
      // A new thread is started for each change. Its first argument is StringTable.mError_0047
      // with the property name substituted in, and it goes to the ThreadLight string constructor.
      new SaveStringValueThread(StringHelper.replaceVariables(StringTable.mError_0047,new string[]{mBase.mPropertyName}),this).start();
    }
    public class SaveStringValueThread : ThreadLight {
      private PropertyControlString This_xx_PropertyControlString_0;
      /// <summary>
      /// The four constructors differ only in what they pass to ThreadLight; changed uses the
      /// string overload.
      /// </summary>
      public SaveStringValueThread(PropertyControlString This_xx_PropertyControlString_0) {
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public SaveStringValueThread(bool p0,PropertyControlString This_xx_PropertyControlString_0) : base(p0){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public SaveStringValueThread(string p0,PropertyControlString This_xx_PropertyControlString_0) : base(p0){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public SaveStringValueThread(string p0,bool p1,PropertyControlString This_xx_PropertyControlString_0) : base(p0,p1){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      /// <summary>
      /// Reads the text when the thread runs, not when the change happened, so the value saved is
      /// whatever the field holds at that moment.
      /// </summary>
      public override void runProtected() {
        string value = This_xx_PropertyControlString_0.getString();
        // Empty or invalid text is dropped silently; for example, clearing the field never stores
        // "", and only the reset command stores an empty value.
        if(This_xx_PropertyControlString_0.mBase.mTypeInfo != null && StringEx.Length(value)>0 && This_xx_PropertyControlString_0.mBase.mTypeInfo.validate(value)) {
          This_xx_PropertyControlString_0.mBase.requestNotifyPropertyChanged(value);
          PropertyManagerMe.getInstance().setProperty(This_xx_PropertyControlString_0.mBase.mPropertyName,value);
        }
      }
    }
    /// <summary>
    /// Behaves the same as SaveStringValueThread but nothing in this file starts it.
    /// </summary>
    public class ThreadLight__2 : ThreadLight {
      private PropertyControlString This_xx_PropertyControlString_0;
      public ThreadLight__2(PropertyControlString This_xx_PropertyControlString_0) {
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public ThreadLight__2(bool p0,PropertyControlString This_xx_PropertyControlString_0) : base(p0){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public ThreadLight__2(string p0,PropertyControlString This_xx_PropertyControlString_0) : base(p0){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public ThreadLight__2(string p0,bool p1,PropertyControlString This_xx_PropertyControlString_0) : base(p0,p1){
      this.This_xx_PropertyControlString_0 = This_xx_PropertyControlString_0;
      }
      public override void runProtected() {
        string value = This_xx_PropertyControlString_0.getString();
        if(This_xx_PropertyControlString_0.mBase.mTypeInfo != null && StringEx.Length(value)>0 && This_xx_PropertyControlString_0.mBase.mTypeInfo.validate(value)) {
          This_xx_PropertyControlString_0.mBase.requestNotifyPropertyChanged(value);
          PropertyManagerMe.getInstance().setProperty(This_xx_PropertyControlString_0.mBase.mPropertyName,value);
        }
      }
    }
  }
}
