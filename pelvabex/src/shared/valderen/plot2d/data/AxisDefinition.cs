using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.geometry;
using shared.valderen;
using shared.valderen.io;
using shared.valderen.io.pk;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.sql;
using shared.valderen.track;

namespace shared.valderen.plot2d.data
{
/**
 * @see axis text positioning and format
 */
public class AxisDefinition : java.lang.ObjectJava
{
    public string unit;
	public double scale;
	public int digits;
	public double start;
	public double end;

	public DividerInfo dividerInfo;


	private void initMembers() //@UsedByClassGenerator
	{
        unit = "";
		scale = 1;
	}

	public AxisDefinition()
	{
		initMembers();
	}

	/**
	 * @param unit
	 *
	 * @return yourself
	 */
	public virtual AxisDefinition setUnit(string unit)
	{
		this.unit = unit;
		return this;
	}

	public virtual string getUnit()
	{
		return this.unit;
	}

	/**
	 * @param scale
	 *
	 * @return yourself
	 */
	public virtual AxisDefinition setScale(double scale)
	{
		this.scale = scale;
		adjustDigits();
		return this;
	}

	/**
	 * @param digits
	 *
	 * @return yourself
	 */
	public virtual AxisDefinition setDigits(int digits)
	{
		this.digits = digits;
		return this;
	}

	public virtual double getStart()
	{
		return start;
	}

	public virtual AxisDefinition setStart(double start)
	{
		this.start = start;
		return this;
	}

	public virtual double getEnd()
	{
		return end;
	}

	public virtual AxisDefinition setEnd(double end)
	{
		this.end = end;
		return this;
	}

	/**
	 * @return scale of value per pixel
	 */
	public virtual float getScale(int lengthPx)
	{
		double diff = end - start;

		return (float)(lengthPx / diff);
    }

	public virtual DividerInfo getDividerInfo()
	{
		return dividerInfo;
	}

	/**
	 * @param pos divider number (1 to getDividerInfo().count-1)
	 * @return value in Plot2dDefinition coordinates
	 */
	public virtual double getDividerValueRaw(int pos)
	{
		return start + pos * getDividerInfo().getDivider() * scale;
	}

	/**
	 * @param pos
	 * @return formatted number (including unit)
	 */
	public virtual string getDividerValue(int pos)
	{
		return format(getDividerValueRaw(pos));
	}

	/**
	 * @param value
	 *
	 * @return formatted number (not including unit)
	 */
	public virtual string format(double value)
	{
		if (digits == 0 || value == 0)
		{
			return StringJava.valueOf((int)value);
		}
		else
		{
			var exp = System.MathJava.pow(10, digits);

			return StringJava.valueOf(System.Math.Round(value * exp) / exp);
		}
	}

	/**
	 * calculates the start value and adjusts unit
	 *
	 * call calcEndValue() before!
	 *
	 * @param minValue
	 *
	 * @return yourself
	 */
	public virtual AxisDefinition calcStartValue(double minValue)
	{
		if (dividerInfo == null)
		{
			throw new RuntimeException("dividerInfo==null, please call calcEndValue before!");
		}

		dividerInfo = DividerInfo.get(end - minValue);
		this.setStart(dividerInfo.floor(minValue));
		this.dividerInfo = DividerInfo.get(end - start);

		return this;
	}

	/**
	 * @param maxY
	 *
	 * @return yourself
	 */
	public virtual AxisDefinition calcEndValue(double maxY)
	{
		dividerInfo = DividerInfo.get(maxY);
		this.end = dividerInfo.getTotal();

		return this;
	}

	/**
	 * adjusts digets setting
	 *
	 * @see digits
	 */
	public virtual void adjustDigits()
	{
		var count = getDividerInfo().getCount();
		double prev = getDividerValueRaw(0);
		var maxDigits = 0;

		for (var i = 1; i <= count; ++i)
		{
			var next = getDividerValueRaw(i);
			var digits = diff2digits(System.MathJava.abs(next - prev));

			if (digits > maxDigits)
			{
				maxDigits = digits;
			}

			prev = next;
		}

		this.digits = maxDigits;
	}

	/**
	 * @param diff
	 *
	 * @return number of digits
	 */
	public virtual int diff2digits(double diff)
	{
		if (diff > 1)
		{
			return 0;
		}
		else if (diff < 0.001)
		{
			return 4;
		}
		else if (diff < 0.01)
		{
			return 3;
		}
		else if (diff < 0.1)
		{
			return 2;
		}
		else if (diff < 1)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}

	/**
	 * @return formatted number (including unit)
	 */
	public virtual string getLastValue()
	{
		return getDividerValue(getDividerInfo().getCount());
	}

	/**
	 * @param maxPx
	 *
	 * @return list of AxisDivision, last divison is start position of axis
	 */
	public virtual VectorNS<AxisDivision> calcDivisions(float maxPx)
	{
		var count = getDividerInfo().getCount();
		VectorNS<AxisDivision> list = new VectorNS<AxisDivision>();

		for (var i = 0; i <= count; i++)
		{
			float percent = i / (float)count;
			int pos = (int)(maxPx * percent);

			list.add(new AxisDivision(pos, getDividerValue(i), unit));
		}

		return list;
	}
}
}
