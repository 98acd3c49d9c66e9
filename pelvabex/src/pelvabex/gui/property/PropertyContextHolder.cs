/*
 * Holds the per-control state shared by every PropertyControl class: the listener, the property
 * name, the type info and the initial value. It also supplies the item commands that those
 * controls delegate to it. addCommands and processCommand must agree on which commands exist, and
 * an external reset takes precedence over the built-in reset in both. A reset asks for
 * confirmation, then runs ResetPropertyTask through Executor, which notifies the listener and
 * stores an empty string. If the property's type requires a restart, the task then exits the
 * application.
 */
using System;
using java.lang;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.util;

namespace pelvabex.gui.property {
  public class PropertyContextHolder : ObjectJava {
    public IPropertyListenerEx mTarget;
    public string mPropertyName;
    public PropertyTypeInfo mTypeInfo;
    public string mInitialValue;


    /// <summary>
    /// Static and shared by all controls; processCommand matches them by reference, so the same
    /// instances must be the ones added in addCommands.
    /// </summary>
    public static Command CMD_RESET = new ItemButtonCommand(StringTable.mReset,Command.ITEM,2);
    public static Command CMD_INFO = new ItemButtonCommand("?",Command.HELP);

    /// <summary>
    /// The name argument is not stored; the controls pass it to their own base class as the label.
    /// </summary>
    public PropertyContextHolder(IPropertyListenerEx target,PropertyTypeInfo type_info,string property_name,string name,string value) {
      mTarget = target;
      mTypeInfo = type_info;
      mPropertyName = property_name;
      mInitialValue = value;
    }
    /// <summary>
    /// The old value is read from the manager at call time, so this must run before setProperty
    /// stores newValue, and every control calls it in that order. Exceptions are logged, not
    /// rethrown.
    /// </summary>
    public virtual void requestNotifyPropertyChanged(string newValue) {
      if(mTarget != null) {
        try {
          mTarget.propertyChanged(mPropertyName,PropertyManagerMe.getInstance().getProperty(mPropertyName),newValue);
        }
        catch(Exception e) {
          Log.logErrorNoUi("requestNotifyPropertyChanged failed "+mPropertyName+" error: "+e.getMessage(),e);

        }
      }
    }

    /// <summary>
    /// no_reset suppresses only the built-in reset; an external reset command is still added.
    /// FLAG_NO_DELETE also suppresses the built-in reset.
    /// </summary>
    public virtual void addCommands(Item item,bool no_reset) {
      if(mTypeInfo.getExternalReset() != null) {
        item.addCommand(mTypeInfo.getExternalReset().getCommand());
      } else if(!no_reset && (mTypeInfo.mFlags & PropertyTypeInfo.FLAG_NO_DELETE) == 0) {
        item.addCommand(CMD_RESET);
      }
      if(mTypeInfo.mInfo != null) {
        item.addCommand(CMD_INFO);
      }
    }

    /// <summary>
    /// Returns true when the command was one of the holder's commands. The external reset is
    /// checked first, so it wins even if CMD_RESET was also attached.
    /// </summary>
    public virtual bool processCommand(Command c,Item item) {
      if(mTypeInfo.getExternalReset() != null && c == mTypeInfo.getExternalReset().getCommand()) {
        mTypeInfo.getExternalReset().getResetAction().apply();
        return true;
      } else if(c == CMD_RESET) {
        try {
          resetPropertyValue(mTarget,PropertyManagerMe.getInstance(),mPropertyName);
        }
        catch(Exception e) {
          Log.logErrorNoUi("#ERR remove Property \""+mPropertyName+"\"",e);
        }

        return true;
      } else if(c == CMD_INFO) {
        AlertBox.showInfoOk(mTypeInfo != null ? "\""+mTypeInfo.mTitle+"\"" : "",mTypeInfo.mInfo);
        return true;
      }
      return false;
    }
    /// <summary>
    /// The confirmation dialog uses the raw property name as its title and prepends the exit notice
    /// only for types flagged FLAG_REQUIRES_RESTART.
    /// </summary>
    public static void resetPropertyValue(IPropertyListenerEx target,PropertyManagerMe prop_mgr,string prop_name) {
      Displayable d = GuiMaster.getDefaultDisplay().getCurrent();

      PropertyTypeInfo prop_type = prop_mgr.getPropertyTypeInfo(prop_name);

      bool changeRequiresRestart = (prop_type != null && (prop_type.mFlags & PropertyTypeInfo.FLAG_REQUIRES_RESTART) != 0);
      string text = (changeRequiresRestart ? StringTable.mPropertyResetExitInfo+"\n\n" : "")+StringTable.mPropertyReset;

      AlertBox.showYesNo(prop_name,text,new ResetPropertyCommandListener(prop_mgr,target,prop_name,changeRequiresRestart));
    }
    public class ResetPropertyCommandListener : CommandListener {
      private PropertyManagerMe prop_mgr;
      private IPropertyListenerEx target;
      private string prop_name;
      private bool changeRequiresRestart;
      public ResetPropertyCommandListener(PropertyManagerMe prop_mgr, IPropertyListenerEx target, string prop_name, bool changeRequiresRestart) {
      this.prop_mgr = prop_mgr;
      this.target = target;
      this.prop_name = prop_name;
      this.changeRequiresRestart = changeRequiresRestart;
      }
      public virtual void commandAction(Command c,Displayable d) {
        if(c == AlertBox.YES) { // The yes_command that was pass to the alertbox
          // Any other command in the dialog leaves the property untouched.
          Executor.exec(new ResetPropertyTask(prop_mgr,target,prop_name,changeRequiresRestart));
        }
      }
      public class ResetPropertyTask : UITask {
        private PropertyManagerMe prop_mgr;
        private IPropertyListenerEx target;
        private string prop_name;
        private bool changeRequiresRestart;
        public ResetPropertyTask(PropertyManagerMe prop_mgr, IPropertyListenerEx target, string prop_name, bool changeRequiresRestart) {
        this.prop_mgr = prop_mgr;
        this.target = target;
        this.prop_name = prop_name;
        this.changeRequiresRestart = changeRequiresRestart;
        }
        /// <summary>
        /// Same fields as the other constructor; the extra flag is passed on to the UITask base.
        /// </summary>
        public ResetPropertyTask(bool p0,PropertyManagerMe prop_mgr, IPropertyListenerEx target, string prop_name, bool changeRequiresRestart) : base(p0){
        this.prop_mgr = prop_mgr;
        this.target = target;
        this.prop_name = prop_name;
        this.changeRequiresRestart = changeRequiresRestart;
        }

        /// <summary>
        /// Notifies with a null old value and an empty new value, then stores an empty string
        /// rather than removing the entry.
        /// </summary>
        public override void init() {
          if(target != null) {
            target.propertyChanged(prop_name,null,"");
          }

          prop_mgr.setProperty(prop_name,"");
        }

        /// <summary>
        /// mErr comes from the UITask base; when it is null and a restart is required, the
        /// application exits.
        /// </summary>
        public override void show() {
          if(mErr == null) {
            if(changeRequiresRestart) {
              Application.getInstance().exitApplication(true);
              return;
            }
          } else {
            Log.logError(StringTable.mError_0046,mErr);
          }
        }
      }
    }
  }
}
