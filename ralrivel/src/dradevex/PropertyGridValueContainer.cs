/*
 * Lets a PropertyGrid edit a dynamic set of named, typed values instead of real object properties.
 * Each AddProperty call creates a PropertyContainer that starts with the type's default value or a
 * preset value. It wraps the container in an AdapterPropertyDescriptor that reads and writes it
 * directly and remembers the insertion order. The ICustomTypeDescriptor members hand the grid
 * those descriptors and delegate everything else to TypeDescriptor. GetPropertiesObjectArray
 * collects the edited values back in that order, e.g. to line up with the method parameters the
 * container was built from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ComponentModel;

namespace dradevex
{
    public class PropertyGridValueContainer : ICustomTypeDescriptor
    {
        /// <summary>
        /// May be null; AddProperty checks for that before it looks up a preset.
        /// </summary>
        Dictionary<string, object> presetValues;
        /// <summary>
        /// Keyed by name. Adding the same name twice replaces the entry here but adds a second
        /// descriptor and a second order entry, so the newest value appears twice in
        /// GetPropertiesObjectArray.
        /// </summary>
        Dictionary<string, PropertyContainer> values = new Dictionary<string, PropertyContainer>();
        List<string> valuesCorrectOrder = new List<string>();

        PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);

        public PropertyGridValueContainer(Dictionary<string, object> presetValues)
        {
            this.presetValues = presetValues;
        }

        public PropertyGridValueContainer(Dictionary<string, object> presetValues, ParameterInfo[] paras)
        {
            this.presetValues = presetValues;
            // Properties are added in parameter order, so GetPropertiesObjectArray returns values
            // in the same order as paras.
            foreach (ParameterInfo p in paras)
            {
                AddProperty(p.Name, p.ParameterType);
            }
        }

        public void AddProperty(string name, Type type)
        {
            // The constructor already sets a type default; a preset then overrides it without any
            // check against the type.
            PropertyContainer pc = new PropertyContainer(name, type);
            if (presetValues!=null && presetValues.ContainsKey(name))
            {
                pc.Property = presetValues[name];
            }
            values[name] = pc;
            properties.Add(new AdapterPropertyDescriptor(pc));
            valuesCorrectOrder.Add(name);
        }

        public object[] GetPropertiesObjectArray()
        {
            // Reads the values in insertion order from the containers, so the array reflects all
            // edits made in the grid so far.
            object[] result = new object[valuesCorrectOrder.Count];
            for (int i = 0; i < valuesCorrectOrder.Count; i++)
            {
                PropertyContainer pc = values[valuesCorrectOrder[i]];
                result[i] = pc.Property;
            }
            return result;
        }

        #region ICustomTypeDescriptor Member

        /// <summary>
        /// The grid gets its property list here; the attribute overload below returns the same
        /// collection without filtering.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return properties;
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public AttributeCollection GetAttributes()
        {
            // Passing true skips this custom descriptor, so TypeDescriptor doesn't call back into
            // this class and recurse.
            return TypeDescriptor.GetAttributes(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true); ;
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        #endregion


        #region ICustomTypeDescriptor Member

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return this.GetProperties();
        }

        #endregion

        #region ICustomTypeDescriptor Member

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The descriptors ignore their component argument anyway, since each one is bound to
            // its own container.
            return this;
        }

        #endregion
    }

    /// <summary>
    /// Holds one named value and the type it was declared with; the constructor calls Reset, so
    /// Property always starts with that type's default.
    /// </summary>
    class PropertyContainer
    {
        public PropertyContainer(string name, Type type)
        {
            Name = name;
            AllowedType = type;
            Reset();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public object Property { get; set; }
        public Type AllowedType { get; set; }

        public void Reset()
        {
            // A string starts as empty text instead of null.
            if (AllowedType == typeof(string))
            {
                Property = "";
            }
            else if (AllowedType == typeof(FileInfo))
            {
                // FileInfo has no parameterless constructor, so it starts as null instead of going
                // through Activator.
                Property = null;
            }
            else 
            {
                // A value type gets its default, e.g. int gives 0. A reference type needs a public
                // parameterless constructor, otherwise CreateInstance throws and AddProperty
                // fails.
                Property = Activator.CreateInstance(AllowedType);
            }
        }
    }

    /// <summary>
    /// Presents one PropertyContainer to the grid as a property; base(p.Name, null) gives it the
    /// container's name and no attributes.
    /// </summary>
    class AdapterPropertyDescriptor : PropertyDescriptor
    {
        PropertyContainer PropertyContainer { get; set; }
        public AdapterPropertyDescriptor(PropertyContainer p)
            : base(p.Name, null)
        {
            this.PropertyContainer = p;

        }

        public override object GetValue(object component)
        {
            // Ignores component and reads the bound container, so the same value is returned for
            // any object passed in.
            return PropertyContainer.Property;
        }

        public override void SetValue(object component, object value)
        {
            PropertyContainer.Property = value;
        }

        public override Type ComponentType
        {
            get { return GetType(); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return PropertyContainer.AllowedType; }
        }

        #region descr.
        public override string Description
        {
            get
            {
                return PropertyContainer.Description;
            }
        }

        /// <summary>
        /// Reset in the grid always restores the type default from PropertyContainer.Reset, not the
        /// preset value the property started with.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override void ResetValue(object component)
        {
            PropertyContainer.Reset();
        }

        /// <summary>
        /// Reports every value as changed from its default, whatever it holds.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
        #endregion descr.
    }
}
