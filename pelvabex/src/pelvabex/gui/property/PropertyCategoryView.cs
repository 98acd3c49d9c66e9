/*
 * Builds a form that lists an editor for each visible property in one category, and provides
 * static helpers that add editors for named properties to any form. The constructor creates the
 * form and wires its listeners, then fill asks PropertyManagerMe for the category's properties.
 * PropertyGrouper splits them into sub-categories, and AppendEditorsVisitor appends each group
 * either straight to the form or under a collapsible header. Each entry goes through
 * requestAddProperty, which filters it, and then addProperty. addProperty is the one place that
 * chooses the control class from the type info.
 */
using System;
using java.lang;
using pelvabex.apps.common;
using pelvabex.license;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.io;
using shared.valderen.microedition.lcdui;
using javax.microedition.lcdui;
using pelvabex.util.property;
using pelvabex.location;
using shared.valderen.location;
using pelvabex.gui.util;
using pelvabex.util;

namespace pelvabex.gui.property {
  public class PropertyCategoryView : ObjectJava {
    public FormLegacy mPropertyForm;
    public IPropertyListenerEx mTarget;

    /// <summary>
    /// mTarget is set before fill runs, because requestAddProperty hands it to each created control
    /// as the listener for its changes.
    /// </summary>
    internal PropertyCategoryView(IPropertyListenerEx target,string title,PropertyCategory category) {
      mTarget = target; 

      mPropertyForm = new FormLegacy(title);
      mPropertyForm.addCommand(GuiMaster.BACK_CMD);
      // Item changes on the form go to the listener built by ItemChangedUtil; every editor control
      // appended here implements IItemChanged.
      mPropertyForm.setItemStateListener(ItemChangedUtil.createForwardToItemSateListener());
      // The listener ignores which command arrived, so any command delivered to the form's own
      // listener hides the form.
      mPropertyForm.setCommandListener(new HideFormCommandListener(this));

      fill(category);
    }
    public class HideFormCommandListener : CommandListener {
      private PropertyCategoryView This_xx_PropertyCategoryView_0;
      public HideFormCommandListener(PropertyCategoryView This_xx_PropertyCategoryView_0) {
      this.This_xx_PropertyCategoryView_0 = This_xx_PropertyCategoryView_0;
      }
      public virtual void commandAction(Command c, Displayable d) {
        This_xx_PropertyCategoryView_0.mPropertyForm.hideDisplayable();
      }
    }
    /// <summary>
    /// Fills from the singleton manager; an exception is only logged, and the form keeps whatever
    /// was appended before the failure.
    /// </summary>
    public virtual void fill(PropertyCategory category) {
      try {
        fill(PropertyManagerMe.getInstance(), category);
      } catch (Exception e) {
        Log.logErrorNoUi("Fill properties failed", e);
      }
    }
    public virtual void fill(PropertyManagerMe property_manager, PropertyCategory group_id) {
      // Clears the form first so that calling fill again replaces the items instead of duplicating
      // them.
      mPropertyForm.deleteAll();
      PropertyGrouper grouper = new PropertyGrouper(property_manager.getPropertiesByCategory(group_id));

      grouper.visit(new AppendEditorsVisitor(property_manager,this));
    }
    public class AppendEditorsVisitor : IPropertyGroupVisitor {
      private PropertyManagerMe property_manager;
      private PropertyCategoryView This_xx_PropertyCategoryView_0;
      public AppendEditorsVisitor(PropertyManagerMe property_manager, PropertyCategoryView This_xx_PropertyCategoryView_0) {
      this.property_manager = property_manager;
      this.This_xx_PropertyCategoryView_0 = This_xx_PropertyCategoryView_0;
      }
      public virtual void visitGroup(PropertySubCategory category,VectorNS<PropertyEntry> properties) {
        CollapsibleItemGroup itemGroup=null;
        // A sub-category with a null or empty name gets no header, and its entries are appended
        // directly to the form.
        if(!StringHelper.isNullOrEmpty(category.getName())) {
        itemGroup=new CollapsibleItemGroup(category.getName(),null);
        itemGroup.addToForm(This_xx_PropertyCategoryView_0.mPropertyForm);
        }
        foreach(PropertyEntry propertyEntry in properties) {
          PropertyCategoryView view = This_xx_PropertyCategoryView_0;
          IElementAppender<Item> appender;
          // The target is the same for every entry of one group: the header group if one was
          // created, otherwise the form.
          if(itemGroup==null) {
            appender = This_xx_PropertyCategoryView_0.mPropertyForm;
          } else {
            appender = itemGroup;
          }
          view.requestAddProperty(appender,property_manager,propertyEntry);
        }

      }
    }

    /// <summary>
    /// Reads the property's current value by name and then decides whether it is shown at all.
    /// </summary>
    public virtual void requestAddProperty(IElementAppender<Item> targetForm,PropertyManagerMe property_manager,PropertyEntry property) {
      string value = property_manager.getProperty(property.getName());
      PropertyTypeInfo type_info = property.getTypeInfo();

      bool profile_test = (type_info.mFlags & PropertyTypeInfo.FLAG_PROFILE_PROHIBIT) != 0;
      // Identity comparison: a property whose type info object is the manager's mDefaultTypeInfo
      // is treated like a prohibited one and gets no editor.
      if(type_info == property_manager.mDefaultTypeInfo) {
        profile_test = true;
      }

      if(!profile_test) {
        addProperty(mTarget,targetForm,type_info,property.getName(),value);
      }
    }

    ///// STATIC 
    public static void showProperties(IPropertyListenerEx target,string title,PropertyCategory category) {
      new PropertyCategoryView(target,title,category).mPropertyForm.showDisplayable(null);
    }
    /// <summary>
    /// Each name is handled independently; addPropertyToForm logs its own failures, so one bad name
    /// does not stop the rest.
    /// </summary>
    public static void addPropertiesToForm(FormLegacy targetForm,string[] propertyNames) {
      foreach(string propertyName in propertyNames) {
        addPropertyToForm(targetForm,propertyName);
      }
    }

    /// <summary>
    /// Unlike requestAddProperty, this skips names without type info, does not check
    /// mDefaultTypeInfo, and passes a null listener, so these controls send no propertyChanged
    /// notifications.
    /// </summary>
    public static void addPropertyToForm(FormLegacy targetForm,string propertyName) {
      try {
        PropertyTypeInfo type_info = PropertyManagerMe.getInstance().getPropertyTypeInfo(propertyName);
        if(type_info != null) {
          string value = PropertyManagerMe.getInstance().getProperty(propertyName);
          bool profile_test = (type_info.mFlags & PropertyTypeInfo.FLAG_PROFILE_PROHIBIT) != 0;
          if(!profile_test) {
            addProperty(null,targetForm,type_info,propertyName,value);
          }
        }
      } catch(Exception e) {
        Log.logErrorNoUi("#Loading property(2) \""+propertyName+"\" failed!",e);
      }
    }

    /// <summary>
    /// Appends nothing when the value or the type info is null. A validator's range definition
    /// takes precedence over its allowed values; for example, a validator that has both produces a
    /// number picker, not a choice.
    /// </summary>
    public static void addProperty(IPropertyListenerEx changeTarget,IElementAppender<Item> targetForm,PropertyTypeInfo type_info,string property_name,string value) {
      if(value == null || type_info == null) {
        return;
      }
      string name = property_name;

      // mTitle only replaces the visible label; property_name stays the key that the control reads
      // and writes.
      if(type_info.mTitle != null) {
        name = type_info.mTitle;
      }
      if(type_info.getValidator() != null) {
        if(type_info.getValidator().getRangeDefinition() != null) {
          targetForm.append(new PropertyControlNumberPicker(changeTarget,type_info,property_name,name,value));
          return;
        }
        if(type_info.getValidator().hasAllowedValues()) {
          targetForm.append(new PropertyControlChoice(changeTarget,type_info,property_name,name,value));
          return;
        }

      }

      // Number, float and unknown types all get a text field; PropertyControlString itself narrows
      // float input to decimals.
      switch(type_info.mType) {
      case PropertyTypeInfo.TYPE_NUMBER:
        targetForm.append(new PropertyControlString(changeTarget,type_info,property_name,name,value));
        break;
      case PropertyTypeInfo.TYPE_BOOL:
        if((type_info.mFlags & PropertyTypeInfo.FLAG_READ_ONLY) == 0) {
          targetForm.append(new PropertyControlBoolean(changeTarget,type_info,property_name,name,value));
        } else {
          // Case-sensitive match: only the exact string "true" shows choice 0, and anything else,
          // such as "TRUE" or "", shows choice 1.
          if(value.Equals("true")) {
            targetForm.append(new PropertyControlString(changeTarget,type_info,property_name,name,StringTable.mBooleanChoices[0]));
          } else {
            targetForm.append(new PropertyControlString(changeTarget,type_info,property_name,name,StringTable.mBooleanChoices[1]));
          }
        }
        break;
      case PropertyTypeInfo.TYPE_FLOAT:
        targetForm.append(new PropertyControlString(changeTarget,type_info,property_name,name,value));
        break;
      case PropertyTypeInfo.TYPE_COLOR:
        targetForm.append(new PropertyControlColor(changeTarget,type_info,property_name,name,value));
        break;
      default:
        targetForm.append(new PropertyControlString(changeTarget,type_info,property_name,name,value));
        break;
      }
    }

  }
}
