using System;


namespace shared.valderen.util
{
    /// <summary>
    /// The listener gets both values, so it sees the change without reading the property back.
    /// </summary>
    public interface IPropertyListenerEx
    {
        /// <summary>
        /// called from within the setter of the property
        /// </summary>
        void propertyChanged(String name, String oldValue, String newValue);
    }
}
