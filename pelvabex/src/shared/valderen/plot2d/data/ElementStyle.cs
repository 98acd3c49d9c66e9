/*
 * Holds how a plot element is drawn, as a color value and a fill flag. The setters return the same
 * instance, so calls can be chained.
 */
using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen;

namespace shared.valderen.plot2d.data
{

public class ElementStyle : java.lang.ObjectJava
{
	public int color;
	public bool fill;

	public virtual int getColor()
	{
		return this.color;
	}

	/**
	 * @param color
	 *
	 * @return yourself
	 */
	public virtual ElementStyle setColor(int color)
	{
		this.color = color;
		return this;
	}

	public virtual bool isFill()
	{
		return this.fill;
	}

	/**
	 * @param fill
	 *
	 * @return yourself
	 */
	public virtual ElementStyle setFill(bool fill)
	{
		this.fill = fill;
		return this;
	}
}
}
