/*
 * Picks a round step size (divider) and a step count for an axis, so that divider times count
 * covers the given value.
 */
namespace shared.valderen.plot2d.data
{
using java.lang;
using java.util;
using shared.valderen.util;
using shared.valderen.geometry;

using shared.valderen;
public class DividerInfo : java.lang.ObjectJava
{
	public int divider;
	public int count;

	internal DividerInfo(int divider, int count)
	{
		this.divider = divider;
		this.count = count;
	}

	public static DividerInfo get(double value)
	{
		int divider = calcNiceDivider(value);
		// For 2345, divider 100 gives count 23. That is above 15, so the divider becomes 200 and
		// the count 12, and 12 times 200 is 2400, which covers 2345.
		int count = (int)((value / divider) + 0.5);

		if (count > 15)
		{
			int calcNearest10Divider = DividerInfo.calcNearest10Divider(count / 10);

			divider *= calcNearest10Divider;
			count = (int)((value / divider) + 0.5);
		}

		// Rounding can fall short; one more step then makes getTotal at least value.
		if ((count * divider) < value)
		{
			count++;
		}

		return new DividerInfo(divider, count);
	}

	public static int calcNearest10Divider(int val)
	{
		if (val >= 8)
		{
			return 10;
		}
		else if (val >= 3)
		{
			return 5;
		}
		else if (val >= 2)
		{
			return 2;
		}

		return 1;
	}

	public virtual int getDivider()
	{
		return divider;
	}

	public virtual int getCount()
	{
		return count;
	}

	public virtual int getTotal()
	{
		return divider * count;
	}

	public virtual int floor(double value)
	{
		return ((int)(value / divider) * divider);
	}

	public static int maxPow10(double value)
	{
		// Rounds log10 to the nearest power of ten, with 1 as the minimum; 234.5 gives 100.
		int pow = (int)System.MathJava.pow(10, (int)(System.MathJava.log10(value) + 0.5));
		return pow < 1 ? 1 : pow;
	}

	public static int calcNiceDivider(double value)
	{
		return maxPow10(value / 10);
	}

	public override string ToString()
	{
		return "divider:" + divider + " count:" + count + " total:" + getTotal();
	}
}
}
