/*
 * Describes an integer range with a fixed increment and an optional unit. It converts between step
 * numbers and values and formats values with the unit for display.
 */
using java.lang;
using shared.valderen.util;
namespace shared.valderen.gui.number
{
	
	
	public class NumberRangeDefinition : ObjectJava
	{
		public int startValue;
		public int endValue;
		public int increment;
		public System.String unit;
		
		
		public NumberRangeDefinition(int startValue, int endValue, int increment, System.String unit)
		{
			this.startValue = startValue;
			this.endValue = endValue;
			this.increment = increment;
			this.unit = unit;
		
		}
		
		public virtual int getSteps()
		{
			// Uses integer division: start 0, end 10 and increment 3 give 3 steps. An increment of
			// zero throws a division error.
			return (endValue - startValue) / increment;
		}
		public virtual int getStartValue()
		{
			return startValue;
		}
		public virtual int getEndValue()
		{
			return endValue;
		}
		public virtual int getIncrement()
		{
			return increment;
		}
		public virtual System.String getUnit()
		{
			return unit;
		}
		
		public virtual System.String getFormattedValue(int value)
		{
			return value + getSuffix();
		}
		
		public virtual int stepToValue(int step)
		{
			// Start 5, increment 5 and step 2 give 15.
			return startValue + (step * increment);
		}
		
		public virtual int valueToStep(int value)
		{
			// A value between two steps rounds toward zero: start 0, increment 5 and value 12 give
			// step 2.
			return (value - startValue) / increment;
		}
		
		public virtual System.String formatStep(int step)
		{
			return getFormattedValue(stepToValue(step));
		}
		
		public virtual System.String getSuffix()
		{
			// The unit is separated from the number by a space. With no unit, the value shows as a
			// bare number such as "7".
			if (!StringHelper.isNullOrEmpty(unit))
			{
				return " " + unit;
			}
			return "";
		}
	}
	
	
	
}
