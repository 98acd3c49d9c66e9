/*
 * Attribute that limits an integer value to an inclusive Min to Max range and reports a violation
 * by throwing.
 */
using System;

namespace amgui.Gui.property.attributes
{
    /**
     * checks range 
     * gets range from integer value
     * checks min and max
     */
    public class ConfigurableConstraintRangeAttribute : AConfigurableConstraintAttribute
    {
        public int Min { get; set; }
        public int Max { get; set; }

        public ConfigurableConstraintRangeAttribute(int minValue, int maxValue)
        {
            this.Min = minValue;
            this.Max = maxValue;
        }

        public override void validate(object value)
        {
            // The unboxing cast needs a boxed int, so null or any other type throws before the
            // range check. With Min 1 and Max 10, the values 0 and 11 throw while 1 and 10 pass.
            int currentValue = (int)value;
            if (currentValue < this.Min)
            {
                throw new Exception("Wert muss mindestens \"" + this.Min + "\" sein!" + value);
            }
            else if (currentValue > this.Max)
            {
                throw new Exception("Wert darf maximal \"" + this.Max + "\" sein!" + value);
            }
        }
    }
}
