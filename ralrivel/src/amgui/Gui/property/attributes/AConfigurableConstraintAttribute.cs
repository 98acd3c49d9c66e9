using System;

namespace amgui.Gui.property.attributes
{
    /**
     * base class for constraint types 
     * the given value must be checked by subclass
     * 
     * use validate to check the given value
     */
    public abstract class AConfigurableConstraintAttribute : Attribute
    {
        /// <summary>
        /// Must throw when the value breaks the constraint; returning normally means it passed.
        /// </summary>
        public abstract void validate(object value);
    }
}
