/*
 * Wraps a combo box of every navigation command type in a collapsible group so a form can pick the
 * type for a nav command. The group starts empty. addToForm adds it to the form, then fill builds
 * the combo box with each type's name, icon and description and preselects the type of the command
 * passed in. The nested combo box subclass forwards selection changes to
 * onSelectedCommandTypeChanged, an empty virtual hook. setSelectedCommandType and setEnabled use
 * the combo box directly, so they need fill to have run.
 */
using System;
using pelvabex.util;
using shared.valderen.nav;

namespace pelvabex.nav.gui
{
  using java.lang;
  using javax.microedition.lcdui;
  using shared.valderen.lang;
  using shared.valderen.util;
  using shared.valderen.microedition.lcdui;
  using String = System.String;
  using valderen.platform;
  using pelvabex.apps.common;
  using pelvabex.gui;

  public class NavCommandTypeItem
      : CollapsibleItemGroup
  {

      public ComboBoxWithImages mNavCommandTypeChoice;
      public NavCommandType mNavCommandType;

      /// <summary>
      /// A null command leaves mNavCommandType null, so fill makes no preselection.
      /// </summary>
      public NavCommandTypeItem(INavCommand navCommand)
          : base(StringTable.mNavPoi_GroupTitle, new javax.microedition.lcdui.Item[0])
      {
          if (navCommand != null)
              mNavCommandType = navCommand.getNavCommandType();
      }

      /**
       * called by addToForm to fill the group
       */
      public virtual void fill()
      {
          // getAll includes None, so it appears as a choice; getSelectedCommandType maps it back
          // to null.
          VectorNS<NavCommandType> everything = NavCommandType.getAll();

          // This is the list style without box, the same style the quick-add list uses.
          IconStyle iconStyle =  Platform.Instance.getIconStyleSet().ListsStyleNoBox;

          mNavCommandTypeChoice = new NavCommandTypeComboBox(StringTable.mNavTitle, 
              everything.toType<object>(), 
              new NameExtractor(),
              new IconExtractor(iconStyle), 
              new DescriptionExtractor(), this);
          append(mNavCommandTypeChoice.getItem());


          if (mNavCommandType != null)
              mNavCommandTypeChoice.setSelectedObject(mNavCommandType);
      }

      public virtual void onSelectedCommandTypeChanged(NavCommandType previousCommandType, NavCommandType newCommandType)
      {
          
      }

      /// <summary>
      /// Returns null both before fill has run and when None is selected, so callers see a single
      /// no-type case. The comparison is by reference to the shared None instance.
      /// </summary>
      public virtual NavCommandType getSelectedCommandType()
      {
          if (mNavCommandTypeChoice != null)
          {
              NavCommandType selectedNavCommandType = (NavCommandType)mNavCommandTypeChoice.getSelectedObject();
              if (selectedNavCommandType != NavCommandTypeDefinitions.None)
                  return selectedNavCommandType;
          }
          return null;
      }

      public virtual void setSelectedCommandType(NavCommandType commandType)
      {
          mNavCommandTypeChoice.setSelectedObject(commandType);
      }

      public override void addToForm(FormLegacy form)
      {
          base.addToForm(form);
          fill();
      }

      public virtual void setEnabled(bool f)
      {
          mNavCommandTypeChoice.setEnabled(f);
      }

      /// <summary>
      /// The extractors cast each list entry to NavCommandType; the list is filled only from
      /// getAll, so every entry has that type.
      /// </summary>
      public class NameExtractor : ValueExtractor<object, string>
      {
          public NameExtractor()
          {
          }

          public virtual string extractValue(object input)
          {
              return ((NavCommandType)input).getName();
          }
      }


      public class IconExtractor : ValueExtractor<object, Image>
      {
          private IconStyle style;

          public IconExtractor(IconStyle style)
          {
              this.style = style;
          }


          public virtual Image extractValue(object input)
          {
              return Icons.getIcon(this.style, IconState.Active, ((NavCommandType)input).getNavImageName());
          }
      }


      public class DescriptionExtractor : ValueExtractor<object, string>
      {
          public DescriptionExtractor()
          {
          }

          public virtual string extractValue(object input)
          {
              return ((NavCommandType)input).getDescription();
          }
      }

      public class NavCommandTypeComboBox : ComboBoxWithImages
      {
          private NavCommandTypeItem This_xx_NavCommandTypeItem_0;

          public NavCommandTypeComboBox(string p0, VectorNS p1, ValueExtractor<object, string> p2, ValueExtractor<object, Image> p3, NavCommandTypeItem This_xx_NavCommandTypeItem_0)
              : base(p0, p1, p2, p3)
          {
              this.This_xx_NavCommandTypeItem_0 = This_xx_NavCommandTypeItem_0;
          }

          public NavCommandTypeComboBox(string p0, VectorNS<object> p1, ValueExtractor<object, string> p2, ValueExtractor<object, Image> p3, ValueExtractor<object, string> p4, NavCommandTypeItem This_xx_NavCommandTypeItem_0)
              : base(p0, p1, p2, p3, p4)
          {
              this.This_xx_NavCommandTypeItem_0 = This_xx_NavCommandTypeItem_0;
          }

          /// <summary>
          /// Casts both the old and the new selection to NavCommandType before calling the owner's
          /// hook; a null previous value passes through as null.
          /// </summary>
          public override void onSelectedObjectChanged(object previousValue)
          {
              This_xx_NavCommandTypeItem_0.onSelectedCommandTypeChanged((NavCommandType)previousValue, (NavCommandType)this.getSelectedObject());
          }
      }
  }
}
