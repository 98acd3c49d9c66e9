using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using amgui.Gui.property.attributes;

namespace amgui.Gui.property
{
	/// <summary>
	/// What the settings editor knows of an object and its [Configurable] properties, as a tree:
	/// the root stands for the object, each child for one property (its Instance is the value),
	/// and a property of an enum type has the enum's members as children (their Instance is the
	/// member). Names come from the [Configurable] attribute, else from the code.
	/// </summary>
	public class MetaPropertyInfo
	{
		public string Name { get; private set; }

		public ConfigurableAttribute Configurable { get; private set; }

		public List<AConfigurableConstraintAttribute> Constraints { get; private set; }

		/// <summary>
		/// The actions offered beside the property's input ("..."), from the static [GuiAction]
		/// methods of the attribute's UserActionHostType.
		/// </summary>
		public List<IGuiActionCommand> GuiActions { get; set; }

		public List<MetaPropertyInfo> Childs { get; private set; }

		public MetaPropertyInfo Parent { get; private set; }

		public object Instance { get; private set; }

		public PropertyInfo Property { get; private set; }

		public static MetaPropertyInfo create(object obj)
		{
			var configurable = (ConfigurableAttribute)Attribute.GetCustomAttribute(obj.GetType(), typeof(ConfigurableAttribute));
			return new MetaPropertyInfo(null, null, configurable, obj.GetType().Name, obj);
		}

		private MetaPropertyInfo(MetaPropertyInfo parent, PropertyInfo property, ConfigurableAttribute configurable, string codeName, object instance)
		{
			Parent = parent;
			Property = property;
			Configurable = configurable;
			Instance = instance;
			Name = configurable != null && configurable.Name != null ? configurable.Name : codeName;
			Constraints = property == null ? new List<AConfigurableConstraintAttribute>()
				: Attribute.GetCustomAttributes(property, typeof(AConfigurableConstraintAttribute)).Cast<AConfigurableConstraintAttribute>().ToList();
			GuiActions = configurable != null && configurable.UserActionHostType != null
				? ExtractGuiActionsStatic(configurable.UserActionHostType, null) : new List<IGuiActionCommand>();
			Childs = new List<MetaPropertyInfo>();

			// Enum members are leaves; the object and its properties have children.
			if (property == null && parent != null) return;
			Type type = getTargetType();
			if (type.IsEnum)
			{
				foreach (FieldInfo member in type.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					var memberConfigurable = (ConfigurableAttribute)Attribute.GetCustomAttribute(member, typeof(ConfigurableAttribute));
					Childs.Add(new MetaPropertyInfo(this, null, memberConfigurable, member.Name, member.GetValue(null)));
				}
			}
			else if (instance != null)
			{
				foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					var propertyConfigurable = (ConfigurableAttribute)Attribute.GetCustomAttribute(p, typeof(ConfigurableAttribute));
					if (propertyConfigurable != null && p.GetIndexParameters().Length == 0)
						Childs.Add(new MetaPropertyInfo(this, p, propertyConfigurable, p.Name, p.GetValue(instance, null)));
				}
			}
		}

		/// <summary>
		/// The type of the property, or of the object or member itself.
		/// </summary>
		public Type getTargetType()
		{
			return Property != null ? Property.PropertyType : Instance.GetType();
		}

		public object getValue()
		{
			return Property != null ? Property.GetValue(Parent.Instance, null) : Instance;
		}

		/// <summary>
		/// Sets the property; text is converted to the property's type first. A value that can't
		/// be converted or breaks a constraint throws and leaves the property as it was. Every
		/// object above that wants to know (IPropertyViewChanged) is told of the change.
		/// </summary>
		public void setValue(object value)
		{
			Type type = Property.PropertyType;
			object converted = value is string && type != typeof(string)
				? Convert.ChangeType(value, type, CultureInfo.CurrentCulture) : value;
			foreach (AConfigurableConstraintAttribute constraint in Constraints)
				constraint.validate(converted);

			Property.SetValue(Parent.Instance, converted, null);
			Instance = converted;
			for (MetaPropertyInfo p = Parent; p != null; p = p.Parent)
			{
				var listener = p.Instance as IPropertyViewChanged;
				if (listener != null) listener.PropertyValueChanged(Parent.Instance, Property);
			}
		}

		/// <summary>
		/// Adds an action for each static [GuiAction] method of hostType (taking the property's
		/// MetaPropertyInfo and its control) to actions, a new list when null, and returns it.
		/// </summary>
		public static List<IGuiActionCommand> ExtractGuiActionsStatic(Type hostType, List<IGuiActionCommand> actions)
		{
			List<IGuiActionCommand> ret = actions ?? new List<IGuiActionCommand>();
			foreach (MethodInfo method in hostType.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (!Attribute.IsDefined(method, typeof(GuiActionAttribute))) continue;
				MethodInfo m = method;
				ret.Add(new GuiActionCommandFromAction((prop, ctrl) => m.Invoke(null, new object[] { prop, ctrl })));
			}
			return ret;
		}
	}
}
