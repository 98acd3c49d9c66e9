namespace shared.valderen.plot2d.data
{
using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen;

/**
 * Holds informations about one axis division
 */

public class AxisDivision : java.lang.ObjectJava
{
	public float position;
	public string text;
	public string unit;

	/**
	 * @param position screen position
	 * @param text formatted text to display
	 * @param unit unit to display
	 */
	public AxisDivision(float position, string text, string unit)
	{
		this.position = position;
		this.text = text;
		this.unit = unit;
	}

	/**
	 * @return screen position
	 */
	public virtual float getPosition()
	{
		return position;
	}

	/**
	 * @return _formatted_ text
	 */
	public virtual string getText()
	{
		return text;
	}

	/**
	 * @return unit _as displayed_
	 */
	public virtual string getUnit()
	{
		return unit;
	}
}
}
